// Stands in for the product's licence check (the licensing library and its licence server, which no
// source or registry holds). It always refuses: there is no key and no way past it.
using System.ComponentModel;
using BeldaLor;

namespace CyvoTor
{
    internal class LicenseCheck
    {
        public LicenseCheck(PackageEnum package, string licenseSource, string licenseData, object version)
        {
            throw new LicenseException(typeof(LicenseCheck), this, "No licence for " + package + " (licensing stand-in: always refuses).");
        }
    }
}

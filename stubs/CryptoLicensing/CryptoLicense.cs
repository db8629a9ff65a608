// Stand-in for LogicNP's CryptoLicensing client (namespace LogicNP.CryptoLicensing): called members only. A licence
// stand-in that always refuses: a CryptoLicense holds whatever code is given to it; nothing here validates it or
// grants a feature.
using System;

namespace LogicNP.CryptoLicensing
{
    /// <summary>The features a licence can grant, one bit each.</summary>
    [Flags]
    public enum LicenseFeatures : ulong
    {
        Feature1 = 1UL << 0,
        Feature2 = 1UL << 1,
        Feature3 = 1UL << 2,
        Feature4 = 1UL << 3,
        Feature5 = 1UL << 4,
        Feature6 = 1UL << 5,
        Feature7 = 1UL << 6,
        Feature8 = 1UL << 7,
        Feature9 = 1UL << 8,
        Feature10 = 1UL << 9,
        Feature11 = 1UL << 10,
        Feature12 = 1UL << 11,
        Feature13 = 1UL << 12,
        Feature14 = 1UL << 13,
        Feature15 = 1UL << 14,
        Feature16 = 1UL << 15,
        Feature17 = 1UL << 16,
        Feature18 = 1UL << 17,
        FSUIPC = 1UL << 18
    }

    public class CryptoLicense : IDisposable
    {
        /// <summary>The licence code as entered; it is never validated here.</summary>
        public string LicenseCode { get; set; }

        public void Dispose()
        {
        }
    }
}

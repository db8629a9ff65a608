/*
 * Represents one of three license kinds by its name, with equality and hashing taken from that
 * name through IdentityBase. The enum constructor picks a name for each kind. The string
 * constructor keeps the given name and at once reads LicenseKind, which compares it against a
 * fresh License for each kind in turn, so a name outside the three makes construction throw. The
 * == and != operators go through AreSameIdentity.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Drawing.Imaging;

namespace Dispatch
{
    class License : IdentityBase<License>
    {
        private readonly string _name;
        public string Name { get { return _name; } }
        public License(CyvoTor.Lic.Core.LicenseType licenseType)
        {
            switch (licenseType)
            {
                case CyvoTor.Lic.Core.LicenseType.Product:
                    _name = _aeldHySC3LPPJts65qDbr2zcVaQ._E2cTH5CbTjWnx9lPhu8qerQg2Bx("PRODUCT");
                    break;

                case CyvoTor.Lic.Core.LicenseType.EvaluationProduct:
                    _name = _aeldHySC3LPPJts65qDbr2zcVaQ._E2cTH5CbTjWnx9lPhu8qerQg2Bx("TRIAL");
                    break;

                case CyvoTor.Lic.Core.LicenseType.Subscription:
                    _name = _aeldHySC3LPPJts65qDbr2zcVaQ._E2cTH5CbTjWnx9lPhu8qerQg2Bx("SUBSCRIPTION");
                    break;

                default:
                    // Any value other than the three handled kinds throws; FormatMessage joins the
                    // text and the value directly, with no separator.
                    throw CreateException(FormatMessage("Unexpected enum value", licenseType.ToString()));
            }
        }
        public CyvoTor.Lic.Core.LicenseType LicenseKind
        {
            get
            {
                // Each comparison builds a temporary License from the enum and compares by name
                // hash, so the order Product, EvaluationProduct, Subscription decides which kind
                // matches first.
                if (this == new License(CyvoTor.Lic.Core.LicenseType.Product))
                {
                    return CyvoTor.Lic.Core.LicenseType.Product;
                }
                else if (this == new License(CyvoTor.Lic.Core.LicenseType.EvaluationProduct))
                {
                    return CyvoTor.Lic.Core.LicenseType.EvaluationProduct;
                }
                else if (this == new License(CyvoTor.Lic.Core.LicenseType.Subscription))
                {
                    return CyvoTor.Lic.Core.LicenseType.Subscription;
                }
                else
                {
                    throw CreateException(FormatMessage("Unexpected license type", this.ToString()));
                }
            }
        }
        public License(string name)
        {
            _name = name;
            // The result is discarded; the read only validates the name and throws for one that
            // matches no kind.
            var licenseKind = LicenseKind;
        }
        protected override object GetIdentityObject()
        {
            // The name is the identity, so GetHashCode, Equals and the operators all follow the
            // name string.
            return ProcessName(Name);
        }
        public override string ToString() => Name;
        public static bool operator ==(License left, License right)
        {
            return AreSameIdentity(left, right);
        }
        public static bool operator !=(License left, License right)
        {
            return !AreSameIdentity(left, right);
        }
        internal static string FormatMessage(string x, string y) => string.Concat(x, y);
        internal static Exception CreateException(string x) => new Exception(x);
        internal static bool CompareText(string x, string y, StringComparison c) => string.Equals(x, y, c);
        internal static string ProcessName(string x) => x;
    }
}

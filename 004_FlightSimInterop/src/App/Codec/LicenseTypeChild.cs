/*
 * Holds a license type as a display name, built either from the core LicenseType enum through text
 * lookups or from a given string. Instances compare by a normalized form of that name, which is
 * returned as the base class's equality key.
 */
using System;

using licenseType = CyvoTor.Lic.Core.LicenseType;

namespace App.Codec
{
	internal partial class LicenseTypeChild : ValueObjectBase<LicenseTypeChild>
	{
		private readonly String type;

		public String Name
		{
			get { return type; }
		}
		
		public LicenseTypeChild(licenseType type) {
			switch (type) {
			case CyvoTor.Lic.Core.LicenseType.Product:
				this.type = TextLookup.Get("Product");
				break;
			case CyvoTor.Lic.Core.LicenseType.Subscription:
				this.type = TextLookup.Get("Subscription");
				break;
			case CyvoTor.Lic.Core.LicenseType.EvaluationProduct:
				this.type = TextLookup.Get("EvaluationProduct");
				break;
			default:
				// An enum value other than the three handled here makes construction fail.
				throw CreateException(BuildMessage("LicenseType unknown: ", type.ToString()));
			}
		}
		
		public LicenseTypeChild(String type) {
			this.type = type;
			
			// The value of Kind is discarded, so only evaluating it matters here.
			_ = Kind;
		}
		
		protected override Object GetEqualityKey() {
			return NormalizeName(Name);
		}
		
		public override string ToString() {
			return Name;
		}
		
		public static bool operator ==(LicenseTypeChild a, LicenseTypeChild b) {
			return AreEquivalent(a, b);
		}

		public static bool operator !=(LicenseTypeChild a, LicenseTypeChild b) {
			return !(a == b);
		}
	}
}

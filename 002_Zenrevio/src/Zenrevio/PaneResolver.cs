/*
 * Builds the list of licensed features from the installed licenses and a day count. Feature2 and
 * Feature3 are always granted, and each product type held adds one matching feature. The method is
 * an iterator, so the license list is read only when enumeration starts, and each product type is
 * checked on its own.
 */
using System.Collections.Generic;
using System.Linq;
using LogicNP.CryptoLicensing;
using CyvoTor.Lic.Core;

namespace ZenreVio
{
	internal static class PaneResolver
	{
		public static IEnumerable<LicenseFeatures> AttachTemplate(int dayCount)
		{
			IEnumerable<ToolboxQueue> licenses = ToolboxQueue.InsertNode;
			// Feature1 is granted when AddMenu is set, or when the static flag is false and fewer
			// than 30 days have passed. For example, a count of 29 grants it and 30 does not.
			if (ToolboxQueue.AddMenu || (!PaneResolver.parentVersion && dayCount < 30))
			{
				yield return LicenseFeatures.Feature1;
			}
			yield return LicenseFeatures.Feature2;
			yield return LicenseFeatures.Feature3;
			// Any() gives each feature at most once, even when several licenses share the same
			// product type. Each check walks the license list again.
			if (licenses.Any((ToolboxQueue license) => license.BaseProductType == BaseProductType.ZenrevioCommercial))
			{
				yield return LicenseFeatures.Feature4;
			}
			if (licenses.Any((ToolboxQueue license) => license.BaseProductType == BaseProductType.ZenrevioControlLoading))
			{
				yield return LicenseFeatures.Feature8;
			}
			if (licenses.Any((ToolboxQueue license) => license.BaseProductType == BaseProductType.ZenrevioStickShakerTrim))
			{
				yield return LicenseFeatures.Feature13;
			}
			if (licenses.Any((ToolboxQueue license) => license.BaseProductType == BaseProductType.Zenrevio20Features))
			{
				yield return LicenseFeatures.Feature16;
			}
			if (licenses.Any((ToolboxQueue license) => license.BaseProductType == BaseProductType.ZenrevioRDLicence))
			{
				yield return LicenseFeatures.Feature7;
			}
			if (licenses.Any((ToolboxQueue license) => license.BaseProductType == BaseProductType.ZenrevioPartnerLicence))
			{
				yield return LicenseFeatures.Feature10;
			}
			if (licenses.Any((ToolboxQueue license) => license.BaseProductType == BaseProductType.ZenrevioAcademicLicence))
			{
				yield return LicenseFeatures.Feature17;
			}
			if (licenses.Any((ToolboxQueue license) => license.BaseProductType == BaseProductType.ZenrevioFPTLicence))
			{
				yield return LicenseFeatures.Feature14;
			}
			if (licenses.Any((ToolboxQueue license) => license.BaseProductType == BaseProductType.ZenrevioProfessional))
			{
				yield return LicenseFeatures.Feature18;
			}
		}

		/// <summary>
		/// When this flag is set, the day-count path to Feature1 is closed, and only AddMenu can
		/// still grant that feature.
		/// </summary>
		public static bool parentVersion = false;
	}
}

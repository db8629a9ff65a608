namespace CyvoTor.Lic.Core
{
	/// <summary>
	/// The values run contiguously from -102 to -83. Zero is not a member, so
	/// default(BaseProductType) matches no product. Keep the existing numbers if any value is
	/// stored.
	/// </summary>
	internal enum BaseProductType
	{
		GalbeRiaA320NonCommercial = -102,
		GalbeRiaA320Commercial = -101,
		GalbeRiaA320Academic = -100,
		GalbeRiaA320RAndD = -99,
		GalbeRiaA320Callevan = -98,
		GalbeRiaA320Professional = -97,
		ThirtyDayTrial = -96,
		FPT = -95,
		CircuitBreakers = -94,
		ZenrevioNonCommercial = -93,
		ZenrevioCommercial = -92,
		ZenrevioStickShakerTrim = -91,
		Zenrevio20Features = -90,
		ZenrevioRDLicence = -89,
		ZenrevioPartnerLicence = -88,
		ZenrevioAcademicLicence = -87,
		ZenrevioFPTLicence = -86,
		ZenrevioProfessional = -85,
		ZenrevioControlLoading = -84,
		ZenrevioClassic = -83
	}
}

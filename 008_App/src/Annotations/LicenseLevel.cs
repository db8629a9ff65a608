namespace Annotations
{
	/// <summary>
	/// License tiers numbered 0 to 3, and since UNKNOWN is last, a default value reads as ACADEMIC.
	/// </summary>
	internal enum LicenseLevel
	{
		ACADEMIC,
		PROFESSIONAL,
		PROFESSIONAL_PLUS,
		UNKNOWN
	}
}

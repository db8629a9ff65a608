/*
 * Chooses between showing evaluation information and entering a license.
 */
namespace AircraftSystems
{
	internal enum LicenseMode
	{
		EvaluationInfo,
		EnterLicense
	}
}

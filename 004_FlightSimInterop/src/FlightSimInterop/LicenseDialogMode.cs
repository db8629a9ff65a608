/*
 * Two license dialog modes backed by int, with EvaluationInfo at 0.
 */
namespace FlightSimInterop;

internal enum LicenseDialogMode : int
{
	EvaluationInfo,
	EnterLicense
}

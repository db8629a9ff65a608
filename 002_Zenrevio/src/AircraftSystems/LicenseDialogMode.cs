/*
 * Two license dialog modes: evaluation info (0) or license entry (1).
 */
namespace AircraftSystems
{
    internal enum LicenseDialogMode
    {
        EvaluationInfo,
        EnterLicense
    }
}

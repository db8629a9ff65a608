/*
 * Two license actions; EvaluationInfo is zero and so the default value.
 */
namespace FlightSimInterop
{
    internal enum LicenseAction
    {
        EvaluationInfo,
        EnterLicense
    }
}

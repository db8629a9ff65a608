/*
 * Two license actions: showing evaluation info or entering a license.
 */
namespace Dispatch
{
    internal enum LicenseAction
    {
        EvaluationInfo,
        EnterLicense
    }
}

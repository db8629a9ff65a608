/*
 * Contract that reports readiness and returns a description string.
 */
namespace FlightSimInterop
{
    internal interface IDescribable
    {
        bool IsReady();
        string GetDescription();
    }
}

/*
 * Validates text and formats a record for a given compatibility level.
 */
namespace FlightSimInterop
{
    internal interface ITextCodec
    {
        bool IsValidText(string text);
        string FormatRecord(CompatibilityLevel level);
    }
}

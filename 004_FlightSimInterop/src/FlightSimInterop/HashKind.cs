/*
 * Three hash kinds numbered 0 to 2, with OptionA as the default.
 */
namespace FlightSimInterop
{
    internal enum HashKind
    {
        OptionA,
        OptionB,
        OptionC
    }
}

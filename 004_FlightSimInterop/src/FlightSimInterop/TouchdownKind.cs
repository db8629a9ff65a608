/*
 * Three touchdown kinds numbered 0 to 2; ANY is zero and so the default value.
 */
namespace FlightSimInterop
{
    internal enum TouchdownKind
    {
        ANY,
        FULL_STOP,
        TOUCHDOWN
    }
}

/*
 * Three modes numbered 0 to 2, with Primary as the default.
 */
namespace FlightSimInterop
{
    internal enum ModeKind
    {
        Primary,
        Secondary,
        Tertiary
    }
}

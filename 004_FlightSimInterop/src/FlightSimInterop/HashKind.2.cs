/*
 * Three hash kinds numbered 0 to 2; Primary is zero and so the default value.
 */
namespace FlightSimInterop
{
    internal enum HashKind
    {
        Primary,
        Secondary,
        Tertiary
    }
}

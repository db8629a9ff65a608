/*
 * Three-step confirmation state: NO is 0, REQUEST 1 and YES 2, so a default value is NO.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal enum ConfirmationState
    {
        NO,
        REQUEST,
        YES
    }
}

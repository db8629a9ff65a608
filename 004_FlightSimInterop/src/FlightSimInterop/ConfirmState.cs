/*
 * Three-step confirmation state where NO, the zero default, precedes REQUEST and YES.
 */
namespace FlightSimInterop
{
    internal enum ConfirmState
    {
        NO,
        REQUEST,
        YES
    }
}

/*
 * Three expiry settings; Disabled is zero and so is the default value.
 */
namespace FlightSimInterop
{
    internal enum ExpiryStatus
    {
        Disabled,
        Enabled,
        Automatic
    }
}

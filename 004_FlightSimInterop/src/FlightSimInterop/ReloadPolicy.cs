/*
 * Default and Never are the same value, zero, so code cannot tell them apart.
 */
namespace FlightSimInterop
{
    internal enum ReloadPolicy
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2,
    }
}

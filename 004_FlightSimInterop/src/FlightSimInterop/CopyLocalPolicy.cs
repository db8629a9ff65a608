/*
 * Default and Never share the value zero, so they compare equal in code.
 */
namespace FlightSimInterop
{
    internal enum CopyLocalPolicy
    {
        Default = 0,
        Never = 0,

        AsNecessary = 1,

        Always = 2
    }
}

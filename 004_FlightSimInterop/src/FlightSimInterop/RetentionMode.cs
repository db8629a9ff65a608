/*
 * Default and Never share the value 0, so either name may be printed for it.
 */
namespace FlightSimInterop
{
    internal enum RetentionMode
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2
    }
}

/*
 * Public constructor policy: Default is 0 and AllowNonPublicDefaultConstructor is 1.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    public enum ConstructorPolicy
    {
        Default,
        AllowNonPublicDefaultConstructor
    }
}

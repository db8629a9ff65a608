/*
 * Combinable flags; None is zero, and both options together equal 3.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum SchedulingOptions
    {
        None = 0,
        UseSchedulingContext = 1,
        FlowExecutionContext = 2,
    }
}

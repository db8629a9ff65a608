/*
 * Flags enum: the two options combine by OR, so both together give 3.
 */
using System;

namespace Annotations
{
    [Flags]
    internal enum ExecutionContextOptions
    {
        None = 0,
        UseSchedulingContext = 1,
        FlowExecutionContext = 2,
    }
}

/*
 * Combinable flags: None, use the scheduling context, and flow the execution context.
 */
using System;

namespace Aircraft_Systems
{
    [Flags]
    enum ThreadPoolFlags
    {
        None = 0,
        UseSchedulingContext = 1,
        FlowExecutionContext = 2
    }
}

/*
 * Flags that combine with OR; None is zero and the other two are single bits.
 */
using System;

namespace Dispatch
{
	[Flags]
	internal enum ContinuationFlags
	{
		None = 0,
		UseSchedulingContext = 1,
		FlowExecutionContext = 2
	}
}

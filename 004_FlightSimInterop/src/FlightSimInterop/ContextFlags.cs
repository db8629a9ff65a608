/*
 * Bit flags: None is 0, and the two options combine to 3.
 */
using System;

namespace FlightSimInterop
{
	[Flags]
	internal enum ContextFlags
	{
		None = 0x0,
		UseSchedulingContext = 0x1,
		FlowExecutionContext = 0x2
	}
}

/*
 * Bit-flag options that can be OR-ed together; None clears every bit.
 */
using System;

namespace FlightSimBridge
{
	[Flags]
	internal enum ChannelOptions
	{
		None = 0x0,
		UseSchedulingContext = 0x1,
		FlowExecutionContext = 0x2
	}
}

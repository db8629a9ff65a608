/*
 * Two combinable bits; setting both gives 0b11, and None means neither is set.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum ExecutionFlags
	{
		None						=  0b00,
		UseSchedulingContext	=  0b01,
		FlowExecutionContext	=  0b10,
	}
}

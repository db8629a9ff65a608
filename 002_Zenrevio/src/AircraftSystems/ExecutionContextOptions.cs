/*
 * Flag bits that combine: 3 means UseSchedulingContext plus FlowExecutionContext; 0 is None.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum ExecutionContextOptions
	{
		None = 0,
		UseSchedulingContext = 1,
		FlowExecutionContext = 2
	}
}

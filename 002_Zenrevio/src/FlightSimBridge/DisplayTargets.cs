/*
 * Display targets as combinable bits: PRIMARY | EICAS is 3, and NONE (0) selects neither.
 */
using System;

namespace FlightSimBridge;

[Flags]
internal enum DisplayTargets
{
	NONE = 0,
	PRIMARY = 1,
	EICAS = 2
}

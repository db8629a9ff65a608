/*
 * Kind of a value: a string (0), a symbol (1) or the default value (2).
 */
using System;

namespace FlightDataBridge;

internal enum ValueKind2
{
	String = 0,
	Symbol = 1,
	DefaultValue = 2
}

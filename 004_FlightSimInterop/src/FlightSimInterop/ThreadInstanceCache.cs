/*
 * Per-thread map from type to instance; ThreadStatic leaves it null on each new thread until it is
 * assigned.
 */
using System;
using System.Collections.Generic;

namespace FlightSimInterop;

internal static class ThreadInstanceCache
{
	[ThreadStatic]
	internal static Dictionary<Type, object> InstancesByType;
}

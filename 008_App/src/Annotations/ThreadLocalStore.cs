/*
 * Per-thread dictionary keyed by Type, which has no initializer and so is null on each thread
 * until assigned there.
 */
using System;
using System.Collections.Generic;

namespace Annotations
{
	internal static class ThreadLocalStore
	{
		[ThreadStatic]
		internal static Dictionary<Type, object> ObjectsByType;
	}
}

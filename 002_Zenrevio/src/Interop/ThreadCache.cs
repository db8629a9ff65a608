/*
 * Keeps a per-thread dictionary of objects keyed by Type.
 */
using System;
using System.Collections.Generic;

namespace Interop
{
	internal static class ThreadCache
	{
		/// <summary>
		/// ThreadStatic gives each thread its own field, which starts null until that thread
		/// assigns it.
		/// </summary>
		[ThreadStatic]
		internal static Dictionary<Type, object> ObjectsByType;
	}
}

/*
 * Adds an extension method that sorts a sequence by a key, with a flag that picks ascending or
 * descending order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    internal static class OrderingExtensions
    {
		public static IOrderedEnumerable<T0> OrderByKey<T0, T1>(this IEnumerable<T0> source, Func<T0, T1> keySelector, bool descending = false)
		{
			// The default of false gives ascending order. Both branches return a LINQ ordering, so
			// sorting is deferred until the result is enumerated.
			if (!descending)
			{
				return Enumerable.OrderBy<T0, T1>(source, keySelector);
			}
			return Enumerable.OrderByDescending<T0, T1>(source, keySelector);
		}
	}
}

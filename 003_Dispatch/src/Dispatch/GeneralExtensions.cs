/*
 * Extension helpers for doubles, collections, strings and file system entries. The formatting
 * methods, TransformString and Accepts all work the same way: each asks Module1.Invoke for a
 * delegate by its own fixed number, casts it to the private delegate type that matches its
 * signature, and passes its arguments straight through. The collection and math helpers do their
 * work inline. No state is shared between calls, and each catch block rethrows with the original
 * stack trace intact.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal static class GeneralExtensions
	{
		/// <summary>
		/// Each delegate's parameter order copies the order of the overload that uses it, so the
		/// object returned for that number must be of exactly this delegate type or the cast fails.
		/// </summary>
		private delegate string NumberFormatHandler(double p0, IFormatProvider2 p1, int p2, bool p3, string p4, global::System.Text.Encoding p5);

		private delegate string NumberEncodingFormatHandler(double p0, IFormatProvider2 p1, global::System.Text.Encoding p2, string p3, int p4, bool p5);

		private delegate string NumberEncodingLastFormatHandler(double p0, global::System.Text.Encoding p1, IFormatProvider2 p2, string p3, int p4, bool p5);

		private delegate string PatternFormatHandler(double p0, string p1);

		private delegate string StringTransformHandler(string p0);

		private delegate bool FileSystemInfoPredicate(global::System.IO.FileSystemInfo p0);

		/// <summary>
		/// All three overloads default to mode 1, option true and format "N4"; they differ only in
		/// where the encoding sits and in the number they dispatch through (2666, 2667, 2668).
		/// </summary>
		public static string FormatDouble(this double value, IFormatProvider2 formatProvider = null, int mode = 1, bool option = true, string format = "N4", global::System.Text.Encoding encoding = null)
		{
			try
			{
				return ((NumberFormatHandler)Module1.Invoke(2666))(value, formatProvider, mode, option, format, encoding);
			}
			catch
			{
				throw;
			}
		}

		public static string FormatDouble(this double value, IFormatProvider2 formatProvider, global::System.Text.Encoding encoding, string format = "N4", int mode = 1, bool option = true)
		{
			try
			{
				return ((NumberEncodingFormatHandler)Module1.Invoke(2667))(value, formatProvider, encoding, format, mode, option);
			}
			catch
			{
				throw;
			}
		}

		public static string FormatDouble(this double value, global::System.Text.Encoding encoding, IFormatProvider2 formatProvider = null, string format = "N4", int mode = 1, bool option = true)
		{
			try
			{
				return ((NumberEncodingLastFormatHandler)Module1.Invoke(2668))(value, encoding, formatProvider, format, mode, option);
			}
			catch
			{
				throw;
			}
		}

		public static string ToPatternString(this double value, string pattern = "0.##")
		{
			try
			{
				return ((PatternFormatHandler)Module1.Invoke(2669))(value, pattern);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Both a null collection and a zero Count give true, so callers need no separate null
		/// check.
		/// </summary>
		public static bool IsNullOrEmpty<T0>(this IReadOnlyCollection<T0> collection)
		{
			return collection == null || collection.Count == 0;
		}

		/// <summary>
		/// Unlike IsNullOrEmpty, this overload reads Count directly, so a null collection throws
		/// NullReferenceException.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsEmpty<T0>(this IReadOnlyCollection<T0> collection)
		{
			return collection.Count == 0;
		}

		/// <summary>
		/// For a List&lt;T&gt;, C# picks the IReadOnlyCollection overload as the more specific
		/// match; this one serves plain sequences, and Any stops after the first element.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsEmpty<T0>(this IEnumerable<T0> source)
		{
			return !source.Any();
		}

		/// <summary>
		/// HashSet.Add returns false for an item already present, so duplicates, whether already in
		/// the set or repeated within items, are skipped silently.
		/// </summary>
		public static void AddRange<T0>(this HashSet<T0> set, IEnumerable<T0> items)
		{
			foreach (T0 item in items)
			{
				set.Add(item);
			}
		}

		/// <summary>
		/// A missing key returns default(T1), such as 0 for int or null for a class, which looks
		/// the same as a stored default value.
		/// </summary>
		public static T1 GetValueOrDefault<T0, T1>(this IDictionary<T0, T1> dictionary, T0 key)
		{
			T1 value;
			return dictionary.TryGetValue(key, out value) ? value : default(T1);
		}

		/// <summary>
		/// Example: 3.0.Square() gives 9.0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static double Square(this double value)
		{
			return value * value;
		}

		/// <summary>
		/// Math.Pow semantics apply; for example 2.0.Pow(0.5) is about 1.414, and a negative value
		/// with a fractional exponent gives NaN.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static double Pow(this double value, double exponent)
		{
			return global::System.Math.Pow(value, exponent);
		}

		/// <summary>
		/// Keeps the first item for each key under default equality; by first letter, "apple",
		/// "avocado", "bean" yields "apple", "bean".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		internal static IEnumerable<T0> DistinctBy<T0, T1>(this IEnumerable<T0> source, Func<T0, T1> keySelector)
		{
			return DistinctBy<T0, T1>(source, keySelector, (IEqualityComparer<T1>)EqualityComparer<T1>.Default);
		}

		/// <summary>
		/// Runs lazily as an iterator: nothing executes until enumeration, each enumeration starts
		/// a fresh key set, and source order is kept.
		/// </summary>
		private static IEnumerable<T0> DistinctBy<T0, T1>(this global::System.Collections.Generic.IEnumerable<T0> source, global::System.Func<T0, T1> keySelector, global::System.Collections.Generic.IEqualityComparer<T1> comparer)
		{
			HashSet<T1> seenKeys = new HashSet<T1>(comparer);
			foreach (T0 item in source)
			{
				if (seenKeys.Add(keySelector(item)))
				{
					yield return item;
				}
			}
		}

		/// <summary>
		/// Goes through the list's enumerator, so for a List&lt;T&gt; an action that adds or
		/// removes items throws InvalidOperationException.
		/// </summary>
		internal static void ForEach<T0>(this IList<T0> list, Action<T0> action)
		{
			foreach (T0 item in list)
			{
				action(item);
			}
		}

		internal static string TransformString(this string text)
		{
			try
			{
				return ((StringTransformHandler)Module1.Invoke(2670))(text);
			}
			catch
			{
				throw;
			}
		}

		internal static bool Accepts(this global::System.IO.FileSystemInfo info)
		{
			try
			{
				return ((FileSystemInfoPredicate)Module1.Invoke(2671))(info);
			}
			catch
			{
				throw;
			}
		}
	}
}

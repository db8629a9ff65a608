/*
 * Extension helpers convert sequences between arrays, lists and collections, and reuse the input
 * object when its runtime type already fits instead of copying it. A second group picks a single
 * element from a list and calls a caller-supplied report callback when more than one candidate
 * exists. The keyed-dictionary builders dispatch on runtime type: arrays and lists use indexed
 * loops into a presized dictionary, and other sequences fall back to plain enumeration.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

static class CollectionExtensions
{
	/// <summary>
	/// Appends the given element to the given array. The input array is not modified.
	/// </summary>
	/// <typeparam name="T0">Type of elements of the array.</typeparam>
	/// <param name="source">Old array.</param>
	/// <param name="item">New (last) element to append.</param>
	/// <returns>A new array, containing the elements of the old one and the new element appended at the end.</returns>
	public static T0[] Append<T0>(this T0[] source, T0 item)
	{
		int length = source.Length;
		T0[] result = new T0[length + 1];
		source.CopyTo(result, 0);
		result[length] = item;
		return result;
	}
	
	/// <summary>
	/// When the source already is an array, that same instance comes back, so writing to the result
	/// also changes the caller's array.
	/// </summary>
	public static T0[] AsArray<T0>(this IEnumerable<T0> source)
	{
		T0[] result = source as T0[];
		if (result != null)
			return result;
		
		return source.ToArray();
	}
	public static Collection<T0> ToCollection<T0>(this IEnumerable<T0> source)
	{
		Collection<T0> result = source as Collection<T0>;
		if (result != null)
			return result;
		
		IList<T0> list = source as IList<T0>;
		if (list == null)
			list = new List<T0>(source);
		
		return new Collection<T0>(list);
	}
	public static IList<T0> ToIList<T0>(this IEnumerable<T0> source)
	{
		IList<T0> list = source as IList<T0>;
		if (list != null)
			return list;
		
		return new List<T0>(source);
	}
	/// <summary>
	/// For List and ListWrapper inputs the result is the caller's own storage, so changes to it
	/// show through; only other sequences are copied.
	/// </summary>
	public static List<T0> ToListUnwrapped<T0>(this IEnumerable<T0> source)
	{
		List<T0> result = source as List<T0>;
		if (result != null)
			return result;
		
		ListWrapper<T0> wrapper = source as ListWrapper<T0>;
		if (wrapper != null)
			return wrapper.InnerList;
		
		return new List<T0>(source);
	}
	/// <summary>
	/// Keeps the first count elements, so count must lie between 0 and list.Count; for example, a
	/// list of 5 truncated to 2 removes the range starting at 2 with length 3.
	/// </summary>
	public static void Truncate<T0>(this List<T0> list, int count)
	{
		list.RemoveRange(count, list.Count - count);
	}
	
	
	
	/// <summary>
	/// An empty list and a list with several elements both yield default, so the result alone
	/// cannot tell these cases apart; only the second one calls report.
	/// </summary>
	public static T0 SingleOrReport<T0, T1>(this IList<T0> list, Action<T1> report, T1 argument)
	{
		switch (list.Count)
		{
			case 0:
				return default(T0);
			
			case 1:
				return list[0];
			
			default:
				report(argument);
				
				return default(T0);
		}
	}
	/// <summary>
	/// Elements that cannot be cast to T1, and nulls, are skipped; a second match calls report and
	/// returns null at once, ending the scan.
	/// </summary>
	public static T1 SingleNonNullOrReport<T0, T1, T2>(this IList<T0> list, Action<T2> report, T2 argument)
		where T1 : class
	{
		T1 result = default(T1);
		
		for (int index = 0; index < list.Count; index++)
		{
			T1 candidate = list[index] as T1;
			if (candidate != null)
				if (result == null)
					result = candidate;
				else
				{
					report(argument);
					
					return default(T1);
				}
		}
		
		return result;
	}
	
	
	
	public static T0[] WhereNotNull<T0>(this ICollection<T0> source) where T0 : class
	{
		T0[] result = new T0[source.Count];
		int count = 0;
		foreach (T0 item in source)
			if (item != null)
			{
				result[count] = item;
				count++;
			}
		
		// With no nulls, the full-size buffer is returned as is; otherwise, with 4 items and one
		// null, the first 3 slots are copied into a new array of length 3.
		if (count == source.Count)
			return result;
		
		T0[] trimmed = new T0[count]; Array.Copy(result, trimmed, count); return trimmed;
	}
	
	
	
	public static Dictionary<T0, T1> ToKeyedDictionary<T0, T1>(this T1[] source, Func<T1, T0> keySelector, IEqualityComparer<T0> comparer)
	{
		Dictionary<T0, T1> result = new Dictionary<T0, T1>(source.Length, comparer);
		for (int index = 0; index < source.Length; index++)
		{
			T1 item = source[index];
			// Dictionary.Add throws on a duplicate key, so keySelector must yield keys that are
			// distinct under comparer.
			result.Add(keySelector(item), item);
		}
		
		return result;
	}
	static Dictionary<T0, T1> ToKeyedDictionaryFromList<T0, T1>(IList<T1> list, Func<T1, T0> keySelector, IEqualityComparer<T0> comparer)
	{
		int count = list.Count;
		Dictionary<T0, T1> result = new Dictionary<T0, T1>(count, comparer);
		for (int index = 0; index < count; index++)
		{
			T1 item = list[index];
			result.Add(keySelector(item), item);
		}
		
		return result;
	}
	public static Dictionary<T0, T1> ToKeyedDictionary<T0, T1>(this IList<T1> list, Func<T1, T0> keySelector, IEqualityComparer<T0> comparer)
	{
		T1[] array = list as T1[];
		if (array != null)
			return ToKeyedDictionary(array, keySelector, comparer);
		
		return ToKeyedDictionaryFromList(list, keySelector, comparer);
	}
	public static Dictionary<T0, T1> ToKeyedDictionary<T0, T1>(this IEnumerable<T1> source, Func<T1, T0> keySelector, IEqualityComparer<T0> comparer)
	{
		T1[] array = source as T1[];
		if (array != null)
			return ToKeyedDictionary(array, keySelector, comparer);
		
		IList<T1> list = source as IList<T1>;
		if (list != null)
			return ToKeyedDictionaryFromList(list, keySelector, comparer);
		
		Dictionary<T0, T1> result = new Dictionary<T0, T1>(comparer);
		foreach (T1 item in source)
			result.Add(keySelector(item), item);
		
		return result;
	}
}

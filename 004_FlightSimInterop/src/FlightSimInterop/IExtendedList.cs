/*
 * Read-only indexed list contract widened with search, range, copy and projection methods.
 * ProjectAll, GetRange and FindAll return ExtendedList values rather than plain sequences.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace FlightSimInterop;

internal interface IExtendedList<T0> : IEnumerable<T0>, IReadOnlyList<T0>, IReadOnlyCollection<T0>, IEnumerable
{
	ExtendedList<T0_0> ProjectAll<T0_0>(Func<T0, T0_0> p0);

	void ForEachItem(Action<T0> p0);

	ExtendedList<T0> GetRange(int p0, int p1);

	void AddRange(T0[] p0);

	void CopyTo(T0[] array, int arrayIndex);

	void AddRange(int p0, T0[] p1, int p2, int p3);

	bool ContainsMatch(Predicate<T0> p0);

	T0 Find(Predicate<T0> p0);

	ExtendedList<T0> FindAll(Predicate<T0> p0);

	int FindIndex(Predicate<T0> p0);

	int FindIndex(int p0, Predicate<T0> p1);

	int FindIndex(int p0, int p1, Predicate<T0> p2);

	T0 FindLast(Predicate<T0> p0);

	int FindLastIndex(Predicate<T0> p0);

	int FindLastIndex(int p0, Predicate<T0> p1);

	int FindLastIndex(int p0, int p1, Predicate<T0> p2);

	bool TrueForAll(Predicate<T0> p0);

	/// <summary>
	/// The BinarySearch overloads accept an optional IComparer, and the widest form takes two ints
	/// before the item.
	/// </summary>
	int BinarySearch(T0 p0);

	int BinarySearch(T0 p0, IComparer<T0> p1);

	int BinarySearch(int p0, int p1, T0 p2, IComparer<T0> p3);
}

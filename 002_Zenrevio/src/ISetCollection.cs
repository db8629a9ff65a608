/*
 * Set contract in which Add, Remove and the Union, Intersect, Except and SymmetricExcept
 * operations return an ISetCollection rather than void, so calls can be chained. The subset,
 * superset, overlap and equality tests accept any sequence, and TryGetValue hands back the stored
 * element that equals the probe.
 */
using System.Collections;
using System.Collections.Generic;

internal interface ISetCollection<T> : IEnumerable<T>, IReadOnlyCollection<T>, IEnumerable
{
	ISetCollection<T> Clone();

	bool Contains(T item);

	ISetCollection<T> Add(T item);

	ISetCollection<T> Remove(T item);

	bool TryGetValue(T equalValue, out T actualValue);

	ISetCollection<T> UnionWith(IEnumerable<T> other);

	ISetCollection<T> IntersectWith(IEnumerable<T> other);

	ISetCollection<T> ExceptWith(IEnumerable<T> other);

	ISetCollection<T> SymmetricExceptWith(IEnumerable<T> other);

	bool IsSubsetOf(IEnumerable<T> other);

	bool IsSupersetOf(IEnumerable<T> other);

	bool IsProperSubsetOf(IEnumerable<T> other);

	bool IsProperSupersetOf(IEnumerable<T> other);

	bool Overlaps(IEnumerable<T> other);

	bool SetEquals(IEnumerable<T> other);
}

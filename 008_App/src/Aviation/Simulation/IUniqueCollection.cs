/*
 * Set contract whose Include, Exclude and set operations each return an IUniqueCollection, so
 * calls can chain. The interface does not say whether the receiver itself changes, so callers use
 * the returned instance.
 */
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	internal interface IUniqueCollection<T> : IEnumerable<T>, IEnumerable, IReadOnlyCollection<T>
	{
		IUniqueCollection<T> Copy();

		bool Contains(T item);

		IUniqueCollection<T> Include(T item);

		IUniqueCollection<T> Exclude(T item);

		/// <summary>
		/// Gives through match the element held that equals value, when there is one.
		/// </summary>
		bool TryGetMatch(T value, out T match);

		IUniqueCollection<T> Union(IEnumerable<T> other);

		IUniqueCollection<T> Intersect(IEnumerable<T> other);

		IUniqueCollection<T> Except(IEnumerable<T> other);

		IUniqueCollection<T> SymmetricDifference(IEnumerable<T> other);

		bool IsSubsetOf(IEnumerable<T> other);

		bool IsSupersetOf(IEnumerable<T> other);

		bool IsProperSubsetOf(IEnumerable<T> other);

		bool IsProperSupersetOf(IEnumerable<T> other);

		bool Overlaps(IEnumerable<T> other);

		bool SetEquals(IEnumerable<T> other);
	}
}

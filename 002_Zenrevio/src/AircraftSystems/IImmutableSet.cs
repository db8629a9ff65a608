/*
 * Set contract whose changing operations return an IImmutableSet instead of void, so callers must
 * use the returned set; it also provides set algebra and subset and overlap tests against any
 * sequence.
 */
using System.Collections.Concurrent;
using System.Collections;
using System.Collections.Generic;

namespace AircraftSystems
{
	/// <summary>
	/// TryGetMatch returns, through its out parameter, the stored element that equals the probe,
	/// and that element can be a different instance from the probe.
	/// </summary>
	internal interface IImmutableSet<T0> : IEnumerable<T0>,
		System.Collections.Generic.IReadOnlyCollection<T0>
	{																		IImmutableSet<T0>
	Clear();																bool
	Contains(
			T0 value);														IImmutableSet<T0>
	Add(T0 value);															IImmutableSet<T0>
	Remove( T0 value);														bool
	TryGetMatch(
			T0 equalValue,
			out T0 actualValue);											IImmutableSet<T0>
	Union(
			IEnumerable<T0>				other);								IImmutableSet<T0>
	Intersect(
			IEnumerable<T0>				other);								IImmutableSet<T0>
	Except(
			IEnumerable<T0>				other);								IImmutableSet<T0>
	SymmetricExcept(
			IEnumerable<T0>				other);								bool
	IsProperSubsetOf(
			IEnumerable<T0>				other);								bool
	IsProperSupersetOf(
			IEnumerable<T0>				other);								bool
	IsSubsetOf(
			IEnumerable<T0>				other);								bool
	IsSupersetOf(
			IEnumerable<T0>				other);								bool
	Overlaps(
			IEnumerable<T0>				other);								bool
	SetEquals(
			IEnumerable<T0>				other);								}
}

/*
 * Supplies an equality comparer; contravariant T lets a base-type provider serve derived types.
 */
using System.Collections.Generic;
namespace App.Sequences;
internal interface IEqualityComparerProvider<in T>
{
	IEqualityComparer<T> Comparer { get; }
}

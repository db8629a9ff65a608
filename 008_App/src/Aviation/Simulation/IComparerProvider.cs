/*
 * Supplies a comparer for T; contravariance lets a provider for a base type serve derived types.
 */
using System.Collections.Generic;

namespace Aviation.Simulation
{
	internal interface IComparerProvider<in T>
	{
		IComparer<T> Comparer { get; }
	}
}

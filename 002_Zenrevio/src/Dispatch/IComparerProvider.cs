/*
 * Exposes a read-only comparer; T is contravariant, so a provider for object can serve where one
 * for string is expected.
 */
using System.Collections.Generic;

namespace Dispatch
{
	internal interface IComparerProvider<in T>
	{
		IComparer<T> Comparer
		{
			get;
		}
	}
}

/*
 * Enumerable sequence whose copy, append and clear return a sequence, so calls can be chained;
 * Last gives the final item.
 */
using System.Collections;
using System.Collections.Generic;

namespace Aviation.Simulation
{
	internal interface IFluentEnumerable<T> : IEnumerable<T>, IEnumerable
	{
		IFluentEnumerable<T> Copy();

		IFluentEnumerable<T> Append(T item);

		IFluentEnumerable<T> Clear();

		T Last();
	}
}

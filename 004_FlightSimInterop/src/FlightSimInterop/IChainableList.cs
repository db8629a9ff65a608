/*
 * Enumerable list contract whose Snapshot, Append and Freeze each return a list so calls can
 * chain, and PeekLast reads the last item.
 */
using System.Collections.Generic;
using System.Collections;
namespace FlightSimInterop
{
	internal interface IChainableList<T0> : IEnumerable<T0>, IEnumerable
	{
		IChainableList<T0> Snapshot();
		IChainableList<T0> Append(T0 item);
		IChainableList<T0> Freeze();
		T0 PeekLast();
	}
}

/*
 * A stack whose Push and Pop return a stack, while Peek reads the top item.
 */
using System.Collections;
using System.Collections.Generic;

namespace Interop
{
	internal interface IImmutableStack<T> : IEnumerable<T>, IEnumerable
	{
		IImmutableStack<T> Clone();

		T Peek();

		IImmutableStack<T> Push(T value);

		IImmutableStack<T> Pop();
	}
}

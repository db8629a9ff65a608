/*
 * A cons-style list: First gives the head, and Rest, Prepend and Reverse each return an
 * IPersistentList.
 */
using System.Collections;
using System.Collections.Generic;
using CduClient;

namespace CduClient;

internal interface IPersistentList<T0> : IEnumerable<T0>, IEnumerable
{
	IPersistentList<T0> Rest();

	T0 First();

	IPersistentList<T0> Prepend(T0 value);

	IPersistentList<T0> Reverse();
}

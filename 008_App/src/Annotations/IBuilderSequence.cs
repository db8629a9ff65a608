using System.Collections;
using System.Collections.Generic;

namespace Annotations
{
	/// <summary>
	/// Enumerable sequence whose Seal, Append and Trim return the sequence type so calls can chain,
	/// while Last returns a single item.
	/// </summary>
	internal interface IBuilderSequence<T> : IEnumerable<T>, IEnumerable
	{
		IBuilderSequence<T> Seal();

		IBuilderSequence<T> Append(T item);

		IBuilderSequence<T> Trim();

		T Last();
	}
}

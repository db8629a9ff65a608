/*
 * Exposes GetEnumerator without implementing IEnumerable, so foreach still accepts it through
 * pattern lookup.
 */
using System.Collections.Generic;

namespace Dispatch
{
	internal interface IGenericSource<T0>
	{
		IEnumerator<T0> GetEnumerator();
	}
}

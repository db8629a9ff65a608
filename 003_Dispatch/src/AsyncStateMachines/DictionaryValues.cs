/*
 * Exposes an immutable map's values as a collection view, handing membership checks to the map
 * itself.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace AsyncStateMachines;

internal class DictionaryValues<T0, T1> : DictionaryView<T0, T1, T1>
{
	internal DictionaryValues(IImmutableMap<T0, T1> b)
		: base(b, b.Values)
	{
	}

	public override bool Contains(T1 b)
	{
		// If the map implements both interfaces, the container one is used; if it implements
		// neither, the call throws NotSupportedException.
		IValueContainer<T0, T1> val = (object)Map as IValueContainer<T0, T1>;
		if (val != null)
		{
			return val.ContainsValue(b);
		}
		IValueSet<T0, T1> val2 = (object)Map as IValueSet<T0, T1>;
		if (val2 != null)
		{
			return val2.ContainsValue(b);
		}
		throw new NotSupportedException();
	}
}

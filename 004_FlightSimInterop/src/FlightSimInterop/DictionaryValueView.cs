/*
 * Exposes a map's values as a view whose membership test delegates to the map, preferring
 * ContainsValue over Matches when both interfaces are present.
 */
using System;

namespace FlightSimInterop {
internal class DictionaryValueView<T0, T1> : DictionaryViewBase<T0, T1, T1> {
	internal DictionaryValueView(IPersistentMap<T0, T1> map) : base(map, map.Values) {
	}

	public override bool Contains(T1 value) {
		IValueContainer<T0, T1> container = Map as IValueContainer<T0, T1>;
		if (container != null) {
			return container.ContainsValue(value);
		}

		IValidator<T0, T1> validator = Map as IValidator<T0, T1>;
		if (validator != null) {
			return validator.Matches(value);
		}

		// With neither interface, value membership cannot be answered.
		throw new NotSupportedException();
	}
}
}

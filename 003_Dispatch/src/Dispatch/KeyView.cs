/*
 * Wraps a MapSource as two read-only style views, one over its Keys and one over its Values, with
 * each view's Contains answered by asking the source directly.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dispatch {
	internal class KeyView<T0, T1> : MappedView<T0, T1, T0> {
		internal KeyView(MapSource<T0, T1> b) : base(b, b.Keys) {
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Contains(T0 b) {
			return Source.ContainsKey(b);
		}
	}

	internal class ValueView<T0, T1> : MappedView<T0, T1, T1> {
		internal ValueView(MapSource<T0, T1> b) : base(b, b.Values) {
		}
		public override bool Contains(T1 b) {
			// Value membership tries KeySetLookup first, then IMatcher; a source that is neither
			// throws NotSupportedException.
			if((object)Source is KeySetLookup<T0, T1> c)
				return c.ContainsValue(b);
			if((object)Source is IMatcher<T0, T1> d)
				return d.ContainsValue(b);
			throw new System.NotSupportedException();
		}
	}
}

/*
 * Presents a keyed collection's keys as a view whose membership checks go straight to the
 * collection's key lookup.
 */
using System.Runtime.CompilerServices;

namespace App.Views
{
	internal class DictionaryKeyCollection<T0, T1> : DictionaryViewBase<T0, T1, T0>
	{
		internal DictionaryKeyCollection(IKeyedCollection<T0, T1> b) : base(b, b.Keys)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Contains(T0 b)
		{
			return this.dictionary.ContainsKey(b);
		}
	}
}

/*
 * Exposes a dictionary's keys as a view whose membership test goes straight to the dictionary's
 * own key lookup.
 */
using AircraftSystems;
using System.Runtime.CompilerServices;

namespace AircraftSystems
{
	internal class KeyCollectionView<T0, T1> : DictionaryViewBase<T0, T1, T0>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Contains(T0 b)
		{
			return Dictionary.ContainsKey(b);
		}

		/// <summary>
		/// The base receives both the dictionary and its Keys collection.
		/// </summary>
		internal KeyCollectionView(IMutableDictionary<T0, T1> b)
			: base(b, b.Keys)
		{
		}
	}
}

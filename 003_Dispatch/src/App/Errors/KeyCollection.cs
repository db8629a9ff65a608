/*
 * Presents a dictionary's keys as a view, answering membership with a direct key lookup instead of
 * scanning the key sequence.
 */
namespace App.Errors
{
	internal class KeyCollection<T0, T1> : DictionaryViewBase<T0, T1, T0>
	{
		internal KeyCollection(IMappedDictionary<T0, T1> b) : base(b, b.Keys)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool Contains(T0 b)
		{
			return _C9lAjFI7cka0EUerNWjZxqDmBup.ContainsKey(b);
		}
	}
}

/*
 * Holds a mutable name and an untyped value as public fields.
 */
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal class NameValuePair
	{
		public string Name;

		public object Value;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public NameValuePair()
		{
		}
	}
}

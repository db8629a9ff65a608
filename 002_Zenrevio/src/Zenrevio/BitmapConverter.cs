/*
 * Resets a dictionary key-collection enumerator, passed by reference, to its default value, tied
 * to no dictionary.
 */
using System.Collections.Generic;

namespace ZenreVio
{
	internal sealed class BitmapConverter
	{
		internal static void DisableDisk(ref Dictionary<string, BitmapOptions.FtdiDevice>.KeyCollection.Enumerator target)
		{
			target = default(Dictionary<string, BitmapOptions.FtdiDevice>.KeyCollection.Enumerator);
		}
	}
}

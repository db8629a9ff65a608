/*
 * Concatenates the string forms of two objects, treating null as empty: 3 and "x" give "3x", and
 * null with null gives "".
 */
using System.Linq;

namespace ZenreVio
{
	internal sealed class DialogFactory
	{
		internal static string DisableDisk(object parentVersion, object propStoreLength)
		{
			return string.Concat(parentVersion, propStoreLength);
		}
	}
}

/*
 * Casts an object to System.Drawing.Image; other types throw InvalidCastException.
 */
using System.Drawing;

namespace ZenreVio
{
	internal sealed class AssemblyType
	{
		internal static Image DisableDisk(object value)
		{
			return (Image)value;
		}
	}
}

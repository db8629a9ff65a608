/*
 * Casts an object to System.Drawing.Bitmap; other types throw InvalidCastException.
 */
using System.Drawing;

namespace ZenreVio
{
	internal sealed class BuilderStream
	{
		internal static Bitmap DisableDisk(object value)
		{
			return (Bitmap)value;
		}
	}
}

/*
 * Casts an object to CyvoTor.Indicator; a value of any other type throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class ImageManager
	{
		internal static CyvoTor.Indicator DisableDisk(object parentVersion)
		{
			return (CyvoTor.Indicator)parentVersion;
		}
	}
}

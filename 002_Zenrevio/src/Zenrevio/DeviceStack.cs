/*
 * Creates an XAttribute array of the given length; no attributes are built, so every slot starts
 * null.
 */
namespace ZenreVio
{
	internal sealed class DeviceStack
	{
		internal static System.Xml.Linq.XAttribute[] DisableDisk(int parentVersion)
		{
			return new System.Xml.Linq.XAttribute[parentVersion];
		}
	}
}

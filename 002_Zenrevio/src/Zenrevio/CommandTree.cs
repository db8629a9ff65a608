/*
 * Casts an object to XElement; null comes back as null and any non-XElement value throws
 * InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class CommandTree
	{
		internal static System.Xml.Linq.XElement DisableDisk(object parentVersion)
		{
			return (System.Xml.Linq.XElement)parentVersion;
		}
	}
}

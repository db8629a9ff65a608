/*
 * Returns the object as an XElement, or null when it is null or of another type, without throwing.
 */
namespace ZenreVio
{
	internal sealed class ComponentCollection
	{
		internal static System.Xml.Linq.XElement DisableDisk(object parentVersion)
		{
			return parentVersion as System.Xml.Linq.XElement;
		}
	}
}

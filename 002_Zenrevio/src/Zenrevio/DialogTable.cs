/*
 * Creates an XObject array of the given length; no nodes are built, so every slot starts null.
 */
namespace ZenreVio
{
	internal sealed class DialogTable
	{
		internal static System.Xml.Linq.XObject[] DisableDisk(int parentVersion)
		{
			return new System.Xml.Linq.XObject[parentVersion];
		}
	}
}

/*
 * Casts an object to HttpWebRequest; null passes through and any other WebRequest kind throws
 * InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class DiskCollection
	{
		internal static System.Net.HttpWebRequest DisableDisk(object parentVersion)
		{
			return (System.Net.HttpWebRequest)parentVersion;
		}
	}
}

/*
 * Compares two XNames with ==, true only when both name the same namespace and local name.
 */
namespace ZenreVio
{
	internal sealed class ConfigSettings
	{
		internal static bool DisableDisk(System.Xml.Linq.XName parentVersion, System.Xml.Linq.XName propStoreLength)
		{
			return parentVersion == propStoreLength;
		}
	}
}

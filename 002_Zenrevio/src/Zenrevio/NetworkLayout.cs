/*
 * Casts an object to ZenreVio.Properties.Settings; a value of any other type throws
 * InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class NetworkLayout
	{
		internal static ZenreVio.Properties.Settings DisableDisk(object parentVersion)
		{
			return (ZenreVio.Properties.Settings)parentVersion;
		}
	}
}

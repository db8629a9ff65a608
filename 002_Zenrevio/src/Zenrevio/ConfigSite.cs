/*
 * Casts an object to CyvoTor.Gauge; a value of any other type throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class ConfigSite
	{
		internal static CyvoTor.Gauge DisableDisk(object parentVersion)
		{
			return (CyvoTor.Gauge)parentVersion;
		}
	}
}

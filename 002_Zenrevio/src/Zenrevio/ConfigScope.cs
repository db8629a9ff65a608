/*
 * Casts an object to ToolboxSettings; a value of any other type throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class ConfigScope
	{
		internal static ToolboxSettings DisableDisk(object parentVersion)
		{
			return (ToolboxSettings)parentVersion;
		}
	}
}

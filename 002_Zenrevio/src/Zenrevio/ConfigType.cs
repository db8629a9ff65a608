/*
 * Casts an object to a three-level jagged int array; a rectangular int[,,] throws
 * InvalidCastException, and null passes through.
 */
namespace ZenreVio
{
	internal sealed class ConfigType
	{
		internal static int[][][] DisableDisk(object parentVersion)
		{
			return (int[][][])parentVersion;
		}
	}
}

/*
 * Casts an object to string[]; an object[] holding strings still throws InvalidCastException,
 * while null passes through.
 */
namespace ZenreVio
{
	internal sealed class LineDesigner
	{
		internal static string[] DisableDisk(object parentVersion)
		{
			return (string[])parentVersion;
		}
	}
}

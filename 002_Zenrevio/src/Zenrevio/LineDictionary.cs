/*
 * Creates the outer level of a jagged CyvoTor.Element array; each of the given number of rows
 * starts null.
 */
namespace ZenreVio
{
	internal sealed class LineDictionary
	{
		internal static CyvoTor.Element[][] DisableDisk(int parentVersion)
		{
			return new CyvoTor.Element[parentVersion][];
		}
	}
}

/*
 * Creates an OptionsCollection array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class DatabaseDictionary
	{
		internal static OptionsCollection[] DisableDisk(int parentVersion)
		{
			return new OptionsCollection[parentVersion];
		}
	}
}

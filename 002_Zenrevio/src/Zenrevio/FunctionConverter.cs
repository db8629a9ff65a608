/*
 * Returns the object as a StreamCollection, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class FunctionConverter
	{
		internal static StreamCollection DisableDisk(object parentVersion)
		{
			return parentVersion as StreamCollection;
		}
	}
}

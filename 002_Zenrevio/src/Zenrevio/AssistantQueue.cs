/*
 * Converts an object to int[] with as, yielding null on mismatch.
 */
namespace ZenreVio
{
	internal sealed class AssistantQueue
	{
		internal static int[] DisableDisk(object value)
		{
			return value as int[];
		}
	}
}

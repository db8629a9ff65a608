/*
 * Creates an ObdeTro.NavModeEnum array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class GroupContext
	{
		internal static ObdeTro.NavModeEnum[] DisableDisk(int parentVersion)
		{
			return new ObdeTro.NavModeEnum[parentVersion];
		}
	}
}

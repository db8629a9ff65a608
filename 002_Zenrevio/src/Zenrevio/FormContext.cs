/*
 * Creates a ToolboxQueue array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class FormContext
	{
		internal static ToolboxQueue[] DisableDisk(int parentVersion)
		{
			return new ToolboxQueue[parentVersion];
		}
	}
}

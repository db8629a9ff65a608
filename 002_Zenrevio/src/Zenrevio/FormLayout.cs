/*
 * Creates an AspectInvoker array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class FormLayout
	{
		internal static AspectInvoker[] DisableDisk(int parentVersion)
		{
			return new AspectInvoker[parentVersion];
		}
	}
}

/*
 * Creates an AspectAttribute array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class DeploymentEventArgs
	{
		internal static AspectAttribute[] DisableDisk(int parentVersion)
		{
			return new AspectAttribute[parentVersion];
		}
	}
}

/*
 * Creates a CyvoTor.Switch array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class DeploymentLoader
	{
		internal static CyvoTor.Switch[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.Switch[parentVersion];
		}
	}
}

/*
 * Returns the object as a DeploymentSerializer, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class DockingPaneDesigner
	{
		internal static DeploymentSerializer DisableDisk(object parentVersion)
		{
			return parentVersion as DeploymentSerializer;
		}
	}
}

/*
 * Returns the object as a reflection Assembly, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class DeploymentSet
	{
		internal static System.Reflection.Assembly DisableDisk(object parentVersion)
		{
			return parentVersion as System.Reflection.Assembly;
		}
	}
}

/*
 * Resets the caller's ObdeTro.PreflightComplete variable through ref to the type's default value.
 */
namespace ZenreVio
{
	internal sealed class DeploymentInfo
	{
		internal static void DisableDisk(ref ObdeTro.PreflightComplete parentVersion)
		{
			parentVersion = default(ObdeTro.PreflightComplete);
		}
	}
}

/*
 * Resets a nullable EngineFaultEnum, passed by reference, to having no value.
 */
namespace ZenreVio
{
	internal sealed class AddinSerializer
	{
		internal static void DisableDisk(ref DialogSite.EngineFaultEnum? target)
		{
			target = default(DialogSite.EngineFaultEnum?);
		}
	}
}

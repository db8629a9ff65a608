/*
 * Casts an object to ObdeTro.CockpitSetupItemsEnum; a value of any other type throws
 * InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class ComponentSet
	{
		internal static ObdeTro.CockpitSetupItemsEnum DisableDisk(object parentVersion)
		{
			return (ObdeTro.CockpitSetupItemsEnum)parentVersion;
		}
	}
}

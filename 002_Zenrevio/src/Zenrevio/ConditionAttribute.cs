/*
 * Returns the object as a Line, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class ConditionAttribute
	{
		internal static Line DisableDisk(object parentVersion)
		{
			return parentVersion as Line;
		}
	}
}

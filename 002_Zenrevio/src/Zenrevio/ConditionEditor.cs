/*
 * Returns the object as a FileSite, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class ConditionEditor
	{
		internal static FileSite DisableDisk(object parentVersion)
		{
			return parentVersion as FileSite;
		}
	}
}

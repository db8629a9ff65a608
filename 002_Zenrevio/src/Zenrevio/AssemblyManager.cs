/*
 * Converts an object to string with as, yielding null for non-strings.
 */
namespace ZenreVio
{
	internal sealed class AssemblyManager
	{
		internal static string DisableDisk(object value)
		{
			return value as string;
		}
	}
}

/*
 * Unboxes an object to bool; null throws NullReferenceException and a box holding another type
 * throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class CommandManager
	{
		internal static bool DisableDisk(object parentVersion)
		{
			return (bool)parentVersion;
		}
	}
}

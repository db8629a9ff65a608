/*
 * Unboxes an object to the serial-port StopBits enum; null throws NullReferenceException, and a
 * box of an unrelated type throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class DirectoryOptions
	{
		internal static System.IO.Ports.StopBits DisableDisk(object parentVersion)
		{
			return (System.IO.Ports.StopBits)parentVersion;
		}
	}
}

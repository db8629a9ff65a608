/*
 * Casts an object to System.Drawing.Icon; null passes through and any other type throws
 * InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class DriveEventArgs
	{
		internal static System.Drawing.Icon DisableDisk(object parentVersion)
		{
			return (System.Drawing.Icon)parentVersion;
		}
	}
}

/*
 * Creates an array of FSUIPC.Offset<ushort> of the given length; no offsets are built, so every
 * slot starts null.
 */
namespace ZenreVio
{
	internal sealed class DeviceEventArgs
	{
		internal static FSUIPC.Offset<ushort>[] DisableDisk(int parentVersion)
		{
			return new FSUIPC.Offset<ushort>[parentVersion];
		}
	}
}

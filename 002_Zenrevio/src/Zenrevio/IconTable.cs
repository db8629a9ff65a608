/*
 * Creates an array of FSUIPC.Offset<float> of the given length; no offsets are built, so every
 * slot starts null.
 */
namespace ZenreVio
{
	internal sealed class IconTable
	{
		internal static FSUIPC.Offset<float>[] DisableDisk(int parentVersion)
		{
			return new FSUIPC.Offset<float>[parentVersion];
		}
	}
}

/*
 * Returns the object as FSUIPC.Offset<float>, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class ConnectionSite
	{
		internal static FSUIPC.Offset<float> DisableDisk(object parentVersion)
		{
			return parentVersion as FSUIPC.Offset<float>;
		}
	}
}

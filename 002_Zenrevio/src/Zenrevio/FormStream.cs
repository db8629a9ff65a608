/*
 * Returns the object as FSUIPC.Offset<double>, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class FormStream
	{
		internal static FSUIPC.Offset<double> DisableDisk(object parentVersion)
		{
			return parentVersion as FSUIPC.Offset<double>;
		}
	}
}

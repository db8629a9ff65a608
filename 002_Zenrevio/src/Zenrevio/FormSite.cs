/*
 * Casts an object to BeldaLor.RadioIDEnum; a value of any other type throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class FormSite
	{
		internal static BeldaLor.RadioIDEnum DisableDisk(object parentVersion)
		{
			return (BeldaLor.RadioIDEnum)parentVersion;
		}
	}
}

/*
 * Converts an object to object[] with as; array covariance also lets string[] through.
 */
namespace ZenreVio
{
	internal sealed class AddinStream
	{
		internal static object[] DisableDisk(object value)
		{
			return value as object[];
		}
	}
}

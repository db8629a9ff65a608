/*
 * Converts an object to ImageFactory with as, yielding null for other types.
 */
namespace ZenreVio
{
	internal sealed class AddinEditor
	{
		internal static ImageFactory DisableDisk(object value)
		{
			return value as ImageFactory;
		}
	}
}

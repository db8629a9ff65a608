/*
 * Allocates a string array of the given length, every element null.
 */
namespace ZenreVio
{
	internal sealed class AddinStack
	{
		internal static string[] DisableDisk(int length)
		{
			return new string[length];
		}
	}
}

/*
 * Allocates an object array of the given length, every element null.
 */
namespace ZenreVio
{
	internal sealed class ClientLayout
	{
		internal static object[] DisableDisk(int length)
		{
			return new object[length];
		}
	}
}

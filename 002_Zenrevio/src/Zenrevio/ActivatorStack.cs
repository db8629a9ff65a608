/*
 * Allocates a nullable bool array whose entries all start without a value.
 */
namespace ZenreVio
{
	internal sealed class ActivatorStack
	{
		internal static bool?[] DisableDisk(int length)
		{
			return new bool?[length];
		}
	}
}

/*
 * Compares two strings by content with the string == operator.
 */
namespace ZenreVio
{
	internal sealed class ActionConverter
	{
		internal static bool DisableDisk(string left, string right)
		{
			return left == right;
		}
	}
}

/*
 * Joins two strings with +, treating null as empty: "ab" and "cd" give "abcd", and "ab" with null
 * gives "ab".
 */
namespace ZenreVio
{
	internal sealed class ComponentInfo
	{
		internal static string DisableDisk(string parentVersion, string propStoreLength)
		{
			return parentVersion + propStoreLength;
		}
	}
}

/*
 * Casts an object to PathTree; a value of any other type throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class FileInvoker
	{
		internal static PathTree DisableDisk(object parentVersion)
		{
			return (PathTree)parentVersion;
		}
	}
}

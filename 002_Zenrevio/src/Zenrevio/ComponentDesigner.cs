/*
 * Unboxes an object to int; null throws NullReferenceException and a boxed long or double throws
 * InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class ComponentDesigner
	{
		internal static int DisableDisk(object parentVersion)
		{
			return (int)parentVersion;
		}
	}
}

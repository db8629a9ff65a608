/*
 * Unboxes an object to the reflection-emit OpCode struct; null throws NullReferenceException,
 * another type InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class IconSettings
	{
		internal static System.Reflection.Emit.OpCode DisableDisk(object parentVersion)
		{
			return (System.Reflection.Emit.OpCode)parentVersion;
		}
	}
}

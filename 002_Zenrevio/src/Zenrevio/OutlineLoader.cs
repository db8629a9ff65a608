using System.Reflection.Emit;

namespace ZenreVio
{
	/// <summary>
	/// Shared DynamicMethod; it stays null until some code builds and assigns one.
	/// </summary>
	internal sealed class OutlineLoader
	{
		internal static DynamicMethod parentVersion;
	}
}

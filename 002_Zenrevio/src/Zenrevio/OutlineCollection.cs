using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Shared static IIS2Page reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class OutlineCollection
	{
		internal static IIS2Page parentVersion;
	}
}

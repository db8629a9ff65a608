using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Shared static Waypoint reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class ResourceInvoker
	{
		internal static Waypoint parentVersion;
	}
}

using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Shared static HardwareAddress reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class PathStack
	{
		internal static HardwareAddress parentVersion;
	}
}

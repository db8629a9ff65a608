using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Shared static Relay reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class NetworkTree
	{
		internal static Relay parentVersion;
	}
}

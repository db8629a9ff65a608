using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Shared static StubFactory reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class NetworkScope
	{
		internal static StubFactory parentVersion;
	}
}

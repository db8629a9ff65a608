using Phidgets.Events;

namespace ZenreVio
{
	/// <summary>
	/// Shared static StubLoader reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class MethodTree
	{
		internal static StubLoader parentVersion;
	}
}

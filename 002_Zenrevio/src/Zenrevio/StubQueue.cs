using System;

namespace ZenreVio
{
	/// <summary>
	/// Shared Exception slot; it is null until some code stores one.
	/// </summary>
	internal sealed class StubQueue
	{
		internal static Exception parentVersion;
	}
}

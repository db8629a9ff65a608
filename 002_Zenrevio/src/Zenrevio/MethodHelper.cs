using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Shared static HoldingOp reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class MethodHelper
	{
		internal static BeldaLor.HoldingOp parentVersion;
	}
}

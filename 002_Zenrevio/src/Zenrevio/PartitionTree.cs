using CyvoTor;
using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared dictionary keyed by int; it is null until assigned, and duplicate keys throw on Add.
	/// </summary>
	internal sealed class PartitionTree
	{
		internal static Dictionary<int, StubLoader.ActionContext> parentVersion;
	}
}

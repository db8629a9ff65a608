using CyvoTor;
using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared string sequence; callers must expect null before it is assigned.
	/// </summary>
	internal sealed class PaneStream
	{
		internal static System.Collections.Generic.IEnumerable<string> parentVersion;
	}
}

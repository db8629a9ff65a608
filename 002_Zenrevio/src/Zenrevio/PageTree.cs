using FSUIPC;
using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared list; it is null until assigned and is not guarded for concurrent access.
	/// </summary>
	internal sealed class PageTree
	{
		internal static List<string> parentVersion;
	}
}

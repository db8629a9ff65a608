using FSUIPC;
using CyvoTor;
using System.IO;

namespace ZenreVio
{
	internal sealed class ToolbarTree
	{
		/// <summary>
		/// Shared FileStream; whoever assigns it owns closing it, or the file stays locked.
		/// </summary>
		internal static FileStream parentVersion;
	}
}

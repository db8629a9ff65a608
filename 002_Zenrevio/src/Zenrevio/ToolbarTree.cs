using FSUIPC;
using CyvoTor;
using Structura.Shared.Connection;
using System.IO;

namespace Zenrevio
{
	internal sealed class ToolbarTree
	{
		/// <summary>
		/// Shared FileStream; whoever assigns it owns closing it, or the file stays locked.
		/// </summary>
		internal static FileStream parentVersion;
	}
}

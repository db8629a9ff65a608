using System.Net.Sockets;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class TreeNodeScope
	{
		internal static readonly TreeNodeScope parentVersion;
	}
}

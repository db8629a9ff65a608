using BeldaLor;
using System.Net.Http;

namespace ZenreVio
{
	/// <summary>
	/// Shared RouteItem array; callers must expect null before it is assigned.
	/// </summary>
	internal sealed class MenuTree
	{
		internal static RouteItem[] parentVersion;
	}
}

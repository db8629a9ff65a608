using CyvoTor;
using BeldaLor;

namespace ZenreVio
{
	/// <summary>
	/// Shared RouteItemLabel array; callers must expect null before it is assigned.
	/// </summary>
	internal sealed class PageHelper
	{
		internal static RouteItemLabel[] parentVersion;
	}
}

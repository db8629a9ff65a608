using CyvoTor;
using BeldaLor;

namespace Zenrevio
{
	/// <summary>
	/// Shared RouteItemLabel array; callers must expect null before it is assigned.
	/// </summary>
	internal sealed class PageHelper
	{
		internal static RouteItemLabel[] parentVersion;
	}
}

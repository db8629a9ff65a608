using BeldaLor;
using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared RouteItem list; it is null until assigned and is not synchronized.
	/// </summary>
	internal sealed class ProjectProvider
	{
		internal static List<RouteItem> parentVersion;
	}
}

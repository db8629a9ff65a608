using CyvoTor;
using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared dictionary keyed by int; it is null until assigned.
	/// </summary>
	internal sealed class WindowDesigner
	{
		internal static Dictionary<int, ToolbarDictionary.DeploymentConverter> parentVersion;
	}
}

using ObdeTro;
using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared GlobalEntityEnum list; it is null until assigned.
	/// </summary>
	internal sealed class TreeNodeDictionary
	{
		internal static List<GlobalEntityEnum> parentVersion;
	}
}

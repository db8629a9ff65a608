using CyvoTor;
using System.Collections.Generic;

namespace ZenreVio
{
	/// <summary>
	/// Shared dictionary from string to CommandType; it is null until assigned.
	/// </summary>
	internal sealed class SymbolSerializer
	{
		internal static Dictionary<string, CommandType> parentVersion;
	}
}

using CyvoTor;
using System.Net.Http;

namespace ZenreVio
{
	/// <summary>
	/// Shared static Translation reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class SymbolSite
	{
		internal static Translation parentVersion;
	}
}

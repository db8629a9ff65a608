using CyvoTor;
using System.Net.Http;

namespace Zenrevio
{
	/// <summary>
	/// Shared static Translation reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class SymbolSite
	{
		internal static Translation parentVersion;
	}
}

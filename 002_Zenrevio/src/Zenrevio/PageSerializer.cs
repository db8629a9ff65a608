using CyvoTor;
using BeldaLor;
using System.Net.Http;

namespace ZenreVio
{
	/// <summary>
	/// Shared static MapRunway reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class PageSerializer
	{
		internal static MapRunway parentVersion;
	}
}

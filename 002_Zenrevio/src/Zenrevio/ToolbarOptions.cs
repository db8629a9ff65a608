using BeldaLor;
using GalveVio;

namespace ZenreVio
{
	internal sealed class ToolbarOptions
	{
		/// <summary>
		/// Shared static ILS reference; it is null until some code assigns it.
		/// </summary>
		internal static CyvoTor.ILS parentVersion;
	}
}

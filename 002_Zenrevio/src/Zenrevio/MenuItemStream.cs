using CyvoTor;
using GalveVio;

namespace ZenreVio
{
	/// <summary>
	/// Shared static Cloud reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class MenuItemStream
	{
		internal static ObdeTro.Cloud parentVersion;
	}
}

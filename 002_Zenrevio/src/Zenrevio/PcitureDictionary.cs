using CyvoTor;
using BeldaLor;
using GalveVio;

namespace ZenreVio
{
	/// <summary>
	/// Shared static ServerProvider reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class PcitureDictionary
	{
		internal static ServerProvider parentVersion;
	}
}

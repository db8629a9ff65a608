using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
	/// <summary>
	/// Shared static HardwareEntry reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class ServerHelper
	{
		internal static HardwareEntry parentVersion;
	}
}

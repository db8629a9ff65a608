using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
	/// <summary>
	/// Static PrerenderedCloudIntensity, unset until some code assigns it.
	/// </summary>
	internal sealed class SelectionInfo
	{
		internal static PrerenderedCloudIntensity parentVersion;
	}
}

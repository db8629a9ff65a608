using Phidgets.Events;
using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class PluginTable
	{
		internal static readonly PluginTable parentVersion;

		// A proxy: the protection sets parentVersion to the hidden body; no source holds it.
		internal string Invoke(MenuInfo p0, string p1)
		{
		    throw new System.NotSupportedException("PluginTable: hidden body");
		}
	}
}

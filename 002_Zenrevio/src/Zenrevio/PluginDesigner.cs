using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class PluginDesigner
	{
		internal static readonly PluginDesigner parentVersion;
	}
}

using Phidgets;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class PluginAttribute
	{
		internal static readonly PluginAttribute parentVersion;
	}
}

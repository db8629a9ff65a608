using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared static NodeManager reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class OptionsInfo
	{
		internal static NodeManager parentVersion;
	}
}

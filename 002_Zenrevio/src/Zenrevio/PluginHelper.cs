using CyvoTor;
using System.Security.Principal;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared static IOCP reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class PluginHelper
	{
		internal static IOCP parentVersion;
	}
}

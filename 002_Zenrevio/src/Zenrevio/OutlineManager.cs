using CyvoTor;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared static Leg reference; it is null until some code assigns it.
	/// </summary>
	internal sealed class OutlineManager
	{
		internal static Leg parentVersion;
	}
}

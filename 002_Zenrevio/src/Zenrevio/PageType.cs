using FSUIPC;
using CyvoTor;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared FSUIPC double offset; it is null until some code creates one.
	/// </summary>
	internal sealed class PageType
	{
		internal static Offset<double> parentVersion;
	}
}

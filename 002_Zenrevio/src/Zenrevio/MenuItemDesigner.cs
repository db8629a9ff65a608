using Ionic.Zip;
using CyvoTor;
using GalveVio;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared static string; it stays null until some code assigns it.
	/// </summary>
	internal sealed class MenuItemDesigner
	{
		internal static string parentVersion;
	}
}

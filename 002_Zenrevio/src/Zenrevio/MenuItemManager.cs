using Ionic.Zip;
using CyvoTor;
using GalveVio;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class MenuItemManager
	{
		internal static readonly MenuItemManager parentVersion;
	}
}

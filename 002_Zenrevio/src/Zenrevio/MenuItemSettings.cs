using LogicNP.CryptoLicensing;
using CyvoTor;
using System.Net.Sockets;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared TreeNode array; callers must expect null before it is assigned.
	/// </summary>
	internal sealed class MenuItemSettings
	{
		internal static TreeNode[] parentVersion;
	}
}

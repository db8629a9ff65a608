using Phidgets;
using CyvoTor;
using BeldaLor;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class ProjectScope
	{
		internal static readonly ProjectScope parentVersion;
	}
}

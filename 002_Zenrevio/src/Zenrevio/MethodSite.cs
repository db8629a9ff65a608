using LockheedMartin.Prepar3D.SimConnect;
using FSUIPC;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class MethodSite
	{
		internal static readonly MethodSite parentVersion;
	}
}

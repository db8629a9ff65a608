using System.Windows.Forms;
using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Shared enumerator of HardwareAddress; it is null until assigned.
	/// </summary>
	internal sealed class SelectionService
	{
		internal static System.Collections.Generic.IEnumerator<HardwareAddress> parentVersion;
	}
}

using ObdeTro;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared double array; it is null until assigned, and new elements default to 0.0.
	/// </summary>
	internal sealed class ServerTable
	{
		internal static double[] parentVersion;
	}
}

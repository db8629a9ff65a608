using GalveVio;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// The readonly static is never initialized here, so it is always null.
	/// </summary>
	internal sealed class PcitureStream
	{
		internal static readonly PcitureStream parentVersion;
	}
}

using CyvoTor;
using System.Windows.Forms;

namespace ZenreVio
{
	internal sealed class XmlFileEventArgs
	{
		/// <summary>
		/// The readonly static is never initialized here, so it is always null.
		/// </summary>
		internal static readonly XmlFileEventArgs parentVersion;
	}
}

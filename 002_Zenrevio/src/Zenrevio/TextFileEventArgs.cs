using CyvoTor;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenreVio
{
	/// <summary>
	/// Shared Airport list; it is null until assigned and is not synchronized.
	/// </summary>
	internal sealed class TextFileEventArgs
	{
		internal static List<CyvoTor.Airport> parentVersion;
	}
}

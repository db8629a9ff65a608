using CyvoTor;
using Structura.Shared.Native;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zenrevio
{
	/// <summary>
	/// Shared Airport list; it is null until assigned and is not synchronized.
	/// </summary>
	internal sealed class TextFileEventArgs
	{
		internal static List<Airport> parentVersion;
	}
}

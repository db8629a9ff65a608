using CyvoTor;
using Structura.Shared.Connection;
using System.ServiceModel;
using System.Windows.Forms;

namespace Zenrevio
{
	internal sealed class ToolboxProvider
	{
		/// <summary>
		/// Shared ComboBox; touch it only from the UI thread that created it.
		/// </summary>
		internal static ComboBox parentVersion;
	}
}

using CyvoTor;
using System.ServiceModel;
using System.Windows.Forms;

namespace ZenreVio
{
	internal sealed class ToolboxProvider
	{
		/// <summary>
		/// Shared ComboBox; touch it only from the UI thread that created it.
		/// </summary>
		internal static ComboBox parentVersion;
	}
}

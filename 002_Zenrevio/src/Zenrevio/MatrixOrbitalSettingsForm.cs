/*
 * Fills the settings dialog from values passed in by the caller.
 */
using System.Windows.Forms;

namespace ZenreVio
{
	public partial class MatrixOrbitalSettingsForm : Form
	{
		public MatrixOrbitalSettingsForm(int rate, bool logToFile)
		{
			this.InitializeComponent();
			// A rate outside the control's range of -1 to 600 throws ArgumentOutOfRangeException.
			this.numericValue.Value = rate;
			this.logCheckBox.Checked = logToFile;
		}
	}
}

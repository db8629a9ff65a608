/*
 * Form with OK and Cancel buttons and a public check box that the constructor presets; its setup
 * and disposal run through delegates fetched from Module1 by number.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace AircraftSystems
{
	public class OptionDialog : Form
	{
		/// <summary>
		/// Cast targets for those fetched delegates, which take the dialog as an explicit first
		/// argument.
		/// </summary>
		private delegate void DisposeDelegate(OptionDialog dialog, bool disposing);

		private delegate void InitializeDelegate(OptionDialog dialog);

		private IContainer components;

		private Button okButton;

		private Button cancelButton;

		public CheckBox OptionCheckBox;

		public OptionDialog(bool isChecked)
		{
			InitializeComponent();
			OptionCheckBox.Checked = isChecked;
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				((DisposeDelegate)(Module1.Invoke.Invoke(4993))).Invoke(this, disposing);
			}
			catch
			{
				throw;
			}
		}

		private void InitializeComponent()
		{
			try
			{
				((InitializeDelegate)(Module1.Invoke.Invoke(4994))).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
	}
}

using System.Drawing;
using System.Windows.Forms;

namespace Galmevan_MCP
{
    // Designer half (in no source): the controls the code-behind names, a serial group (port, baud) and a settings
    // group (interval, threshold, the two check boxes); OK/Cancel close the dialog with their result.
    partial class SettingsForm6
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PortLabel = new Label { Text = "Port", Location = new Point(10, 22), AutoSize = true };
            this.PortComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 19), Size = new Size(120, 21) };
            this.PortComboBox.Items.AddRange(new object[] { "COM1", "COM2", "COM3", "COM4", "COM5", "COM6", "COM7", "COM8" });
            this.BaudLabel = new Label { Text = "Baud", Location = new Point(10, 49), AutoSize = true };
            this.BaudComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 46), Size = new Size(120, 21) };
            this.BaudComboBox.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            this.SerialGroupBox = new GroupBox { Text = "Serial port", Location = new Point(12, 12), Size = new Size(260, 80) };
            this.SerialGroupBox.Controls.AddRange(new Control[] { this.PortLabel, this.PortComboBox, this.BaudLabel, this.BaudComboBox });
            this.IntervalLabel = new Label { Text = "Interval", Location = new Point(10, 25), AutoSize = true };
            this.IntervalTrackBar = new TrackBar { Location = new Point(80, 19), Size = new Size(170, 45), Minimum = 0, Maximum = 100 };
            this.ThresholdLabel = new Label { Text = "Threshold", Location = new Point(10, 76), AutoSize = true };
            this.ThresholdTrackBar = new TrackBar { Location = new Point(80, 70), Size = new Size(170, 45), Minimum = 0, Maximum = 100 };
            this.AutoStartCheckBox = new CheckBox { Text = "Start automatically", Location = new Point(10, 121), AutoSize = true };
            this.VerboseCheckBox = new CheckBox { Text = "Verbose", Location = new Point(10, 144), AutoSize = true };
            this.SettingsGroupBox = new GroupBox { Text = "Settings", Location = new Point(12, 98), Size = new Size(260, 170) };
            this.SettingsGroupBox.Controls.AddRange(new Control[] { this.IntervalLabel, this.IntervalTrackBar, this.ThresholdLabel, this.ThresholdTrackBar, this.AutoStartCheckBox, this.VerboseCheckBox });
            this.OkButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 276), Size = new Size(75, 23) };
            this.CancelDialogButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 276), Size = new Size(75, 23) };
            this.Controls.AddRange(new Control[] { this.SerialGroupBox, this.SettingsGroupBox, this.OkButton, this.CancelDialogButton });
            this.AcceptButton = this.OkButton;
            this.CancelButton = this.CancelDialogButton;
            this.ClientSize = new Size(284, 309);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Text = "Settings";
        }
    }
}

using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// Settings dialog of the FTDI configurator SelectionConverter: its two inversion options.
    /// </summary>
    internal sealed class Symbol : Form
    {
        internal CheckBox inverseSwitch;
        internal CheckBox inverseMFD;
        private Button OKButton;
        private Button CancelButton;

        public Symbol(bool switchInverted, bool mfdInverted)
        {
            inverseSwitch = new CheckBox { Text = "inverseSwitch", Checked = switchInverted, Location = new System.Drawing.Point(12, 12), AutoSize = true };
            inverseMFD = new CheckBox { Text = "inverseMFD", Checked = mfdInverted, Location = new System.Drawing.Point(12, 36), AutoSize = true };
            OKButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(56, 68) };
            CancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(137, 68) };
            Controls.AddRange(new Control[] { inverseSwitch, inverseMFD, OKButton, CancelButton });
            AcceptButton = OKButton;
            base.CancelButton = CancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(224, 103);
        }
    }
}

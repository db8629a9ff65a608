using System.Linq;
using System.Windows.Forms;
using CyvoTor;

namespace ZenreVio
{
    /// <summary>
    /// Picks the hardware address of an indicator from the ones the drivers list (Hal.getAllIndicator).
    /// hasError is set when no driver lists any; output is the chosen address after OK.
    /// </summary>
    internal sealed class IndicatorFindDialog : Form
    {
        public readonly bool hasError;
        public HardwareAddress output;

        public IndicatorFindDialog(string title)
        {
            Text = title;
            HardwareAddress[] addresses = Hal.instance.getAllIndicator().ToArray();
            hasError = addresses.Length == 0;

            ListBox list = new ListBox { Dock = DockStyle.Fill };
            list.Items.AddRange(addresses);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
            FormClosing += (sender, e) => output = list.SelectedItem as HardwareAddress;
        }
    }
}

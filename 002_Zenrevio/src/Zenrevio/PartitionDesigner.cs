using System.IO.Ports;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// Settings dialog of the cockpit setup link (WindowDictionary): serial speed, data bits,
    /// parity and stop bits, the TCP port and the mode (serial, TCP, TCP server). The configurator
    /// reads speed and data bits from the chosen entry's text and casts parity and stop bits from
    /// the list index, so those lists follow the enum order. The texts are in no source, so the
    /// choices show the value they set.
    /// </summary>
    internal sealed class PartitionDesigner : Form
    {
        internal ComboBox baud;
        internal ComboBox dataBits;
        internal ComboBox parity;
        internal ComboBox stopBits;
        internal TextBox port;
        internal ComboBox tcpMode;
        private Button OKButton;
        private Button CancelButton;

        public PartitionDesigner(int baudRate, Parity parityValue, StopBits stopBitsValue, int dataBitsValue, int portNumber, bool tcp, bool tcpServer)
        {
            baud = List(12, new object[] { 4800, 9600, 19200, 38400, 57600, 115200 }, baudRate);
            dataBits = List(39, new object[] { 7, 8 }, dataBitsValue);
            parity = List(66, new object[] { Parity.None, Parity.Odd, Parity.Even, Parity.Mark, Parity.Space }, parityValue);
            stopBits = List(93, new object[] { StopBits.None, StopBits.One, StopBits.Two, StopBits.OnePointFive }, stopBitsValue);
            port = new TextBox { Location = new System.Drawing.Point(12, 120), Width = 200, Text = portNumber.ToString() };
            tcpMode = List(147, new object[] { "Serial", "TCP", "TCP server" }, null);
            tcpMode.SelectedIndex = tcpServer ? 2 : (tcp ? 1 : 0);
            OKButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(56, 183) };
            CancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(137, 183) };
            Controls.AddRange(new Control[] { baud, dataBits, parity, stopBits, port, tcpMode, OKButton, CancelButton });
            AcceptButton = OKButton;
            base.CancelButton = CancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(224, 218);
        }

        /// <summary>A drop-down list of the given values with the current one chosen (added when not listed).</summary>
        private static ComboBox List(int top, object[] values, object current)
        {
            ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(12, top), Width = 200 };
            box.Items.AddRange(values);
            if (current != null)
                box.SelectedIndex = box.Items.Contains(current) ? box.Items.IndexOf(current) : box.Items.Add(current);
            return box;
        }
    }
}

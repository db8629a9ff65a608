using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// The port dialog of ReferenceSite.doAdvanced: the two TCP ports BookmarkStack listens on
    /// (ReferenceSite.parentVersion and propStoreLength); the caller parses the texts on OK.
    /// </summary>
    internal sealed class ContextSet : Form
    {
        public TextBox txtReaderPort = new TextBox();
        public TextBox txtWriterPort = new TextBox();

        public ContextSet(int readerPort, int writerPort)
        {
            txtReaderPort.Text = readerPort.ToString();
            txtWriterPort.Text = writerPort.ToString();
            Button ok = new Button { Text = NetworkConverter.AttachTemplate(6957), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = NetworkConverter.AttachTemplate(685), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { txtReaderPort, txtWriterPort, ok, cancel });
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
        }
    }
}

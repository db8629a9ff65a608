using System.Drawing;
using System.Windows.Forms;

// Designer half (in no source): the log window's controls as the code-behind names them, its close handlers wired.
partial class MainForm
{
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.logTextBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 12), Size = new Size(460, 300), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
        this.openButton = new Button { Text = "Open", Location = new Point(316, 320), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        this.closeButton = new Button { Text = "Close", Location = new Point(397, 320), Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
        this.closeButton.Click += this.CloseButton_Click;
        this.Controls.AddRange(new Control[] { this.logTextBox, this.openButton, this.closeButton });
        this.ClientSize = new Size(484, 351);
        this.FormClosed += this.MainForm_FormClosed;
    }

    // Shows the messages logged so far.
    private void RefreshLog()
    {
        this.logTextBox.Lines = loggedMessages.ToArray();
    }
}

using System.Drawing;
using System.Windows.Forms;

// Designer half (in no source): the controls the code-behind names; the constructor stacks the check boxes in checkBoxPanel.
partial class CheckBoxPanelForm
{
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.headerLabel = new Label { Location = new Point(12, 9), AutoSize = true };
        this.checkBoxPanel = new Panel { Location = new Point(12, 30), Size = new Size(260, 200), AutoScroll = true };
        this.okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 238), Size = new Size(75, 23) };
        this.cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 238), Size = new Size(75, 23) };
        this.Controls.AddRange(new Control[] { this.headerLabel, this.checkBoxPanel, this.okButton, this.cancelButton });
        this.AcceptButton = this.okButton;
        this.CancelButton = this.cancelButton;
        this.ClientSize = new Size(284, 271);
    }
}

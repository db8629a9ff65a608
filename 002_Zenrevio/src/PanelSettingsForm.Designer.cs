using System.Drawing;
using System.Windows.Forms;

// Designer half (in no source): the controls the code-behind names; OK/Cancel close the dialog with their result.
partial class PanelSettingsForm
{
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.label2 = new Label { Text = "X", Location = new Point(12, 15), AutoSize = true };
        this.FirstValueBox = new TextBox { Location = new Point(40, 12), Size = new Size(80, 20) };
        this.label3 = new Label { Text = "Y", Location = new Point(12, 41), AutoSize = true };
        this.SecondValueBox = new TextBox { Location = new Point(40, 38), Size = new Size(80, 20) };
        this.btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(12, 70), Size = new Size(75, 23) };
        this.btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(95, 70), Size = new Size(75, 23) };
        this.Controls.AddRange(new Control[] { this.label2, this.FirstValueBox, this.label3, this.SecondValueBox, this.btnOk, this.btnCancel });
        this.AcceptButton = this.btnOk;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new Size(184, 105);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.Text = "Panel settings";
    }
}

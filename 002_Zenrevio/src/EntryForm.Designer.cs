using System.Drawing;
using System.Windows.Forms;

// Designer half (in no source): the controls the code-behind names, a text entry with its two options (the
// second option has its own text box) and OK/Cancel; the four handlers are wired to the entry controls, and
// UpdateControls, which they all call, refreshes the dialog from them.
public partial class EntryForm
{
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) components.Dispose();
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.label1 = new Label { Text = "Text", Location = new Point(12, 15), AutoSize = true };
		this.textBox1 = new TextBox { Location = new Point(90, 12), Size = new Size(200, 20) };
		this.radioButton1 = new RadioButton { Text = "First option", Location = new Point(12, 42), AutoSize = true };
		this.radioButton2 = new RadioButton { Text = "Second option", Location = new Point(12, 65), AutoSize = true };
		this.label2 = new Label { Text = "Value", Location = new Point(12, 94), AutoSize = true };
		this.textBox2 = new TextBox { Location = new Point(90, 91), Size = new Size(200, 20) };
		this.button3 = new Button { Text = "...", Location = new Point(296, 10), Size = new Size(30, 23) };
		this.button1 = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(170, 124), Size = new Size(75, 23) };
		this.button2 = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(251, 124), Size = new Size(75, 23) };
		// The option passed to the constructor is set before the handlers are attached.
		this.radioButton1.Checked = !this._option;
		this.radioButton2.Checked = this._option;
		this.textBox1.TextChanged += this.HandleTextChanged;
		this.textBox2.TextChanged += this.HandleValueChanged;
		this.radioButton1.CheckedChanged += this.HandleOptionChanged;
		this.radioButton2.CheckedChanged += this.HandleSelectionChanged;
		this.Controls.AddRange(new Control[] { this.label1, this.textBox1, this.button3, this.radioButton1, this.radioButton2, this.label2, this.textBox2, this.button1, this.button2 });
		this.AcceptButton = this.button1;
		this.CancelButton = this.button2;
		this.ClientSize = new Size(338, 159);
		this.FormBorderStyle = FormBorderStyle.FixedDialog;
		this.Text = "Entry";
	}

	private void UpdateControls()
	{
		this.SearchText = this.textBox1.Text;
		this.textBox2.Enabled = this.radioButton2.Checked;
		this.button1.Enabled = this.textBox1.Text.Length > 0;
		this.IsDirty = true;
	}
}

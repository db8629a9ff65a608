using System.Drawing;
using System.Windows.Forms;

// Designer half (in no source): the controls the constructor binds; the grid lists the cues by name, file and play style.
public partial class FadeSettingsForm
{
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.openFileDialog = new OpenFileDialog();
        this.column1 = new DataGridViewTextBoxColumn { HeaderText = "Name", DataPropertyName = "Name" };
        this.column2 = new DataGridViewTextBoxColumn { HeaderText = "File", DataPropertyName = "File" };
        this.column3 = new DataGridViewTextBoxColumn { HeaderText = "Style", DataPropertyName = "AudioStyle" };
        this.cuesGridView = new DataGridView { Location = new Point(12, 12), Size = new Size(460, 150), ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        this.cuesGridView.Columns.AddRange(new DataGridViewColumn[] { this.column1, this.column2, this.column3 });
        this.button3 = new Button { Text = "Add", Location = new Point(12, 168), Size = new Size(75, 23) };
        this.button4 = new Button { Text = "Load", Location = new Point(93, 168), Size = new Size(75, 23) };
        this.button5 = new Button { Text = "Remove", Location = new Point(174, 168), Size = new Size(75, 23) };
        this.label3 = new Label { Text = "Name", Location = new Point(6, 22), AutoSize = true };
        this.nameTextBox = new TextBox { Location = new Point(90, 19), Size = new Size(280, 20) };
        this.label1 = new Label { Text = "File", Location = new Point(6, 48), AutoSize = true };
        this.fileTextBox = new TextBox { Location = new Point(90, 45), Size = new Size(280, 20) };
        this.button1 = new Button { Text = "...", Location = new Point(376, 44), Size = new Size(30, 22) };
        this.button2 = new Button { Text = "Play", Location = new Point(412, 44), Size = new Size(42, 22) };
        this.label2 = new Label { Text = "Style", Location = new Point(6, 74), AutoSize = true };
        this.playOnceRadioButton = new RadioButton { Text = "Play once", Location = new Point(90, 72), AutoSize = true };
        this.continuousRadioButton = new RadioButton { Text = "Continuous", Location = new Point(190, 72), AutoSize = true };
        this.label7 = new Label { Text = "Default on", Location = new Point(6, 100), AutoSize = true };
        this.defaultOnCheckBox = new CheckBox { Location = new Point(90, 98), AutoSize = true };
        this.label4 = new Label { Text = "Auto fade", Location = new Point(6, 22), AutoSize = true };
        this.autoFadeCheckBox = new CheckBox { Location = new Point(90, 20), AutoSize = true };
        this.label5 = new Label { Text = "Fade in", Location = new Point(6, 48), AutoSize = true };
        this.fadeInFileTextBox = new TextBox { Location = new Point(90, 45), Size = new Size(280, 20) };
        this.button6 = new Button { Text = "...", Location = new Point(376, 44), Size = new Size(30, 22) };
        this.label6 = new Label { Text = "Fade out", Location = new Point(6, 74), AutoSize = true };
        this.fadeOutFileTextBox = new TextBox { Location = new Point(90, 71), Size = new Size(280, 20) };
        this.button7 = new Button { Text = "...", Location = new Point(376, 70), Size = new Size(30, 22) };
        this.fadeRateUpDown = new NumericUpDown { Location = new Point(90, 97), Size = new Size(60, 20), Minimum = 1 };
        this.button8 = new Button { Text = "Test", Location = new Point(376, 96), Size = new Size(78, 22) };
        this.groupBox2 = new GroupBox { Text = "Fade", Location = new Point(6, 126), Size = new Size(448, 126) };
        this.groupBox2.Controls.AddRange(new Control[] { this.label4, this.autoFadeCheckBox, this.label5, this.fadeInFileTextBox, this.button6, this.label6, this.fadeOutFileTextBox, this.button7, this.fadeRateUpDown, this.button8 });
        this.cueGroupBox = new GroupBox { Text = "Cue", Location = new Point(12, 197), Size = new Size(460, 260) };
        this.cueGroupBox.Controls.AddRange(new Control[] { this.label3, this.nameTextBox, this.label1, this.fileTextBox, this.button1, this.button2, this.label2, this.playOnceRadioButton, this.continuousRadioButton, this.label7, this.defaultOnCheckBox, this.groupBox2 });
        this.Controls.AddRange(new Control[] { this.cuesGridView, this.button3, this.button4, this.button5, this.cueGroupBox });
        this.ClientSize = new Size(484, 469);
        this.Text = "Audio";
    }
}

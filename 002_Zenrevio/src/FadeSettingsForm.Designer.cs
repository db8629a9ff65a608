using System.Runtime.CompilerServices;

public partial class FadeSettingsForm : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.TextBox fileTextBox;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.RadioButton playOnceRadioButton;
    private System.Windows.Forms.RadioButton continuousRadioButton;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.GroupBox cueGroupBox;
    private System.Windows.Forms.DataGridView cuesGridView;
    private System.Windows.Forms.Button button3;
    private System.Windows.Forms.Button button4;
    private System.Windows.Forms.Button button5;
    private System.Windows.Forms.TextBox nameTextBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.DataGridViewTextBoxColumn column1;
    private System.Windows.Forms.DataGridViewTextBoxColumn column2;
    private System.Windows.Forms.DataGridViewTextBoxColumn column3;
    private System.Windows.Forms.CheckBox autoFadeCheckBox;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button button6;
    private System.Windows.Forms.TextBox fadeInFileTextBox;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Button button7;
    private System.Windows.Forms.TextBox fadeOutFileTextBox;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Button button8;
    private System.Windows.Forms.CheckBox defaultOnCheckBox;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.NumericUpDown fadeRateUpDown;
    public FadeSettingsForm()
    {
        InitializeComponent();
        cuesGridView.AutoGenerateColumns = false;
        cuesGridView.DataSource = AudioCue.AllInstances;
        fileTextBox.DataBindings.Add(
            new System.Windows.Forms.Binding(
                nameof(System.Windows.Forms.TextBox.Text),
                AudioCue.AllInstances,
                "File",
                false,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
        nameTextBox.DataBindings.Add(
            new System.Windows.Forms.Binding(
                nameof(System.Windows.Forms.TextBox.Text),
                AudioCue.AllInstances,
                "Name",
                false,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
        fadeInFileTextBox.DataBindings.Add(
            new System.Windows.Forms.Binding(
                nameof(System.Windows.Forms.TextBox.Text),
                AudioCue.AllInstances,
                "FadeInFile",
                false,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
        fadeOutFileTextBox.DataBindings.Add(
            new System.Windows.Forms.Binding(
                nameof(System.Windows.Forms.TextBox.Text),
                AudioCue.AllInstances,
                "FadeOutFile",
                false,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
        playOnceRadioButton.DataBindings.Add(
            new System.Windows.Forms.Binding(
                nameof(System.Windows.Forms.RadioButton.Checked),
                AudioCue.AllInstances,
                "PlayOnce",
                false,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
        continuousRadioButton.DataBindings.Add(
            new System.Windows.Forms.Binding(
                nameof(System.Windows.Forms.RadioButton.Checked),
                AudioCue.AllInstances,
                "Continuous",
                false,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
        autoFadeCheckBox.DataBindings.Add(
            new System.Windows.Forms.Binding(
                nameof(System.Windows.Forms.CheckBox.Checked),
                AudioCue.AllInstances,
                "AutoFade",
                false,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
        defaultOnCheckBox.DataBindings.Add(
            new System.Windows.Forms.Binding(
                nameof(System.Windows.Forms.CheckBox.Checked),
                AudioCue.AllInstances,
                "DefaultOn",
                false,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
        fadeRateUpDown.DataBindings.Add(
            new System.Windows.Forms.Binding(
                nameof(System.Windows.Forms.NumericUpDown.Text),
                AudioCue.AllInstances,
                "FadeRate",
                false,
                System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged
                )
            );
        cueGroupBox.Enabled = button5.Enabled = AudioCue.AllInstances.Count > 0;
    }
}

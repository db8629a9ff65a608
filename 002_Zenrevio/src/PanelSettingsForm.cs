/*
 * Dialog that shows two integers as editable text in public boxes the caller can read back.
 */
using System.ComponentModel;
using System.Windows.Forms;

public partial class PanelSettingsForm : Form
{
    private System.ComponentModel.IContainer components = null;

    public TextBox FirstValueBox;

    public TextBox SecondValueBox;

    private Label label2;

    private Label label3;

    private Button btnOk;

    private Button btnCancel;
    public PanelSettingsForm(int x, int y)
    {
        // Must run first, since it creates the boxes filled below.
        InitializeComponent();
        this.FirstValueBox.Text = x.ToString();
        this.SecondValueBox.Text = y.ToString();
    }
}

/*
 * A Windows Forms dialog holding a check box whose starting state comes from the constructor; its
 * setup and disposal run through delegates fetched from Module1.Invoke and called with the dialog
 * itself.
 */
using System.ComponentModel;
using System.Windows.Forms;

public class OptionDialog : Form
{
    public OptionDialog(bool isChecked)
    {
        InitializeComponent();
        // Runs after InitializeComponent, which must have set OptionCheckBox, or this line throws.
        OptionCheckBox.Checked = isChecked;
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            ((DisposeHandler)Module1.Invoke(4792))(this, disposing);
        }
        catch
        {
            throw;
        }
    }

    private void InitializeComponent()
    {
        try
        {
            ((InitializeHandler)Module1.Invoke(4793))(this);
        }
        catch
        {
            throw;
        }
    }

    private delegate void DisposeHandler(OptionDialog dialog, bool disposing);

    private delegate void InitializeHandler(OptionDialog dialog);

    private IContainer components;
    private Button firstButton;
    private Button secondButton;
    /// <summary>
    /// Public, so callers can read Checked after the dialog closes.
    /// </summary>
    public CheckBox OptionCheckBox;
}

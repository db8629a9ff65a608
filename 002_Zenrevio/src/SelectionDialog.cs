/*
 * Shows a form whose combo box picks one of two modes, and callers read ModeComboBox directly. The
 * constructor selects index 1 when secondMode is true and index 0 otherwise. Setup and disposal
 * run through delegates fetched by number from Module1.Invoke.Invoke.
 */
using System.ComponentModel;
using System.Windows.Forms;

public class SelectionDialog : Form
{
    private IContainer components;
    private Label promptLabel;
    private Button okButton;
    private Button cancelButton;
    public ComboBox ModeComboBox;

    public SelectionDialog(bool secondMode)
    {
        InitializeComponent();
        ModeComboBox.SelectedIndex = secondMode ? 1 : 0;
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            ((DisposeInvoker)Module1.Invoke.Invoke(5341))(this, disposing);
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
            ((InitializeInvoker)Module1.Invoke.Invoke(5342))(this);
        }
        catch
        {
            throw;
        }
    }
    private delegate void DisposeInvoker(SelectionDialog dialog, bool disposing);
    private delegate void InitializeInvoker(SelectionDialog dialog);
}

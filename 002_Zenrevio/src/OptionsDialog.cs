/*
 * Shows a form with two checkboxes that the constructor presets from its two boolean arguments,
 * and callers read the choices back through the internal checkbox fields. Control setup and
 * disposal run through delegates fetched by number from Module1.Invoke.Invoke.
 */
using System.ComponentModel;
using System.Windows.Forms;

public class OptionsDialog : Form
{
    private IContainer components;
    internal CheckBox FirstOptionCheckBox;
    private Label promptLabel;
    private Button okButton;
    private Button cancelButton;
    internal CheckBox SecondOptionCheckBox;
    private Label secondPromptLabel;

    public OptionsDialog(bool firstOption, bool secondOption)
    {
        InitializeComponent();
        FirstOptionCheckBox.Checked = firstOption;
        SecondOptionCheckBox.Checked = secondOption;
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            ((DisposeInvoker)Module1.Invoke.Invoke(5343))(this, disposing);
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
            ((InitializeInvoker)Module1.Invoke.Invoke(5344))(this);
        }
        catch
        {
            throw;
        }
    }
    /// <summary>
    /// The object returned by Module1.Invoke.Invoke is cast to one of these delegate types, and a
    /// mismatched type makes that cast throw InvalidCastException.
    /// </summary>
    private delegate void DisposeInvoker(OptionsDialog dialog, bool disposing);
    private delegate void InitializeInvoker(OptionsDialog dialog);
}

/*
 * Two dialog forms fill their controls from constructor arguments: one loads an array of strings
 * into a text box, the other sets two check boxes from two flags. Each form builds and disposes
 * its controls through a delegate fetched from Module1.Invoke.Invoke by number and cast to the
 * form's own handler type.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace FlightSimBridge;

public class TextViewForm : Form
{
    IContainer components;

    Button okButton;

    Button cancelButton;

    GroupBox linesGroupBox;

    Label infoLabel;

    internal TextBox LinesTextBox;

    public TextViewForm(string[] lines)
    {
        InitializeComponent();
        // Assigning Lines replaces the box's text with one line per array element.
        LinesTextBox.Lines = lines;
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            (Module1.Invoke.Invoke(5795) as DisposeHandler)(this, disposing);
        }
        catch
        {
            throw;
        }
    }

    void InitializeComponent()
    {
        try
        {
            (Module1.Invoke.Invoke(5796) as InitializeHandler)(this);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// The `as` cast yields null if the fetched object is not this delegate type, and calling null
    /// throws NullReferenceException.
    /// </summary>
    delegate void DisposeHandler(TextViewForm form, bool disposing);
    delegate void InitializeHandler(TextViewForm form);
}
public class OptionsForm : Form
{
    IContainer components;

    Button okButton;

    Button cancelButton;

    public CheckBox FirstOptionCheckBox;

    public CheckBox SecondOptionCheckBox;

    public OptionsForm(bool firstOption, bool secondOption)
    {
        InitializeComponent();
        FirstOptionCheckBox.Checked = firstOption;
        SecondOptionCheckBox.Checked = secondOption;
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            (Module1.Invoke.Invoke(5797) as DisposeHandler)(this, disposing);
        }
        catch
        {
            throw;
        }
    }

    void InitializeComponent()
    {
        try
        {
            (Module1.Invoke.Invoke(5798) as InitializeHandler)(this);
        }
        catch
        {
            throw;
        }
    }

    delegate void DisposeHandler(OptionsForm form, bool disposing);
    delegate void InitializeHandler(OptionsForm form);
}

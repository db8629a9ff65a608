using System.Windows.Forms;
namespace Dispatch
{
  public class OptionForm : Form
  {
    private System.ComponentModel.IContainer components;
    private Button primaryButton;
    private Button secondaryButton;
    /// <summary>
    /// Public so the caller can read the chosen state after the dialog closes.
    /// </summary>
    public CheckBox OptionCheckBox;

    public OptionForm(bool optionChecked)
    {
      this.InitializeComponent();
      // Runs after InitializeComponent so the caller's state overrides any default the designer
      // setup gives the box; the dialog opens showing the option's current value.
      this.OptionCheckBox.Checked = optionChecked;
    }

    protected override void Dispose(bool disposing)
    {
      try
      {
        ((DisposeHandler) Module1.Invoke.Invoke(4756)).Invoke(this, disposing);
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
        ((InitializeHandler) Module1.Invoke.Invoke(4757)).Invoke(this);
      }
      catch
      {
        throw;
      }
    }

    private delegate void DisposeHandler(OptionForm form, bool disposing);

    private delegate void InitializeHandler(OptionForm form);
  }
}

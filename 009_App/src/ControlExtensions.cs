using System.Windows.Forms;

/// <summary>
/// Control helpers the element views use.
/// </summary>
static class ControlExtensions
{
    /// <summary>A self-sizing panel that lays the control (and what is added after it) out in a row.</summary>
    public static Panel WrapInPanel(this Control control)
    {
        FlowLayoutPanel panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
        panel.Controls.Add(control);
        return panel;
    }
}

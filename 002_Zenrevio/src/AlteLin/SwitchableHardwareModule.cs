/*
 * Abstract module base whose constructor builds an auto-sized checkbox labelled "Enabled", next to
 * a public IsEnabled flag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace AlteLin
{
    public abstract class SwitchableHardwareModule : HardwareModuleBase
    {
        public bool IsEnabled;

        private CheckBox enabledCheckBox;

        public SwitchableHardwareModule()
        {
            enabledCheckBox = new CheckBox();
            enabledCheckBox.Text = "Enabled";
            enabledCheckBox.TextAlign = ContentAlignment.BottomLeft;
            enabledCheckBox.AutoSize = true;
        }
    }
}

using System.Windows.Forms;

namespace CyvoTor
{
    /// <summary>The window that builds the drivers tab of the hardware configuration (Hal.getConfigControls).</summary>
    public interface IConfigBuilder
    {
    }

    /// <summary>
    /// One row of the drivers tab: the configurator's name, the controls that set it and, when it
    /// has more settings, the button that opens them.
    /// </summary>
    public class HardwareConfigControls
    {
        public string name;
        public Control instanceButton;
        public Control[] controls;
        public Control advancedButton;
    }
}

using System;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// Settings dialog of the SISMO configurator (GroupResolver): the display brightness, which the
    /// slider hands to its callback while it moves, the captain's and first officer's EFIS, and a
    /// box for each board module (GroupResolver.PluginDictionary), whose ticks stay pending until
    /// the configurator commits them on OK. The texts are in no source, so the boxes show the
    /// names of what they set.
    /// </summary>
    internal sealed class NetworkContext : Form
    {
        internal TrackBar brightness;
        internal CheckBox chkEfisCpt;
        internal CheckBox chkEfisFo;
        private Button OKButton;
        private Button CancelButton;

        public NetworkContext(bool efisCaptain, bool efisFirstOfficer, byte brightnessValue, Action<byte> brightnessChanged)
        {
            brightness = new TrackBar { Minimum = 0, Maximum = 15, Value = Math.Min((int)brightnessValue, 15), Location = new System.Drawing.Point(12, 12), Width = 200 };
            brightness.ValueChanged += (sender, e) => brightnessChanged((byte)brightness.Value);
            chkEfisCpt = new CheckBox { Text = "EFIS CPT", Checked = efisCaptain, Location = new System.Drawing.Point(12, 60), Width = 200 };
            chkEfisFo = new CheckBox { Text = "EFIS FO", Checked = efisFirstOfficer, Location = new System.Drawing.Point(12, 84), Width = 200 };
            Panel modules = new Panel { AutoScroll = true, Location = new System.Drawing.Point(12, 112), Size = new System.Drawing.Size(200, 200) };
            int top = 0;
            foreach (GroupResolver.PluginDictionary module in GroupResolver.PluginDictionary.SearchConnection)
            {
                CheckBox box = module.activePath;
                box.Text = module.keywordsMap + " " + module.dataAvailable;
                box.Checked = module.propStoreLength;
                box.Location = new System.Drawing.Point(0, top);
                box.Width = 180;
                box.CheckedChanged += module.managerLength;
                modules.Controls.Add(box);
                top += 24;
            }
            // The boxes belong to the modules and outlive the dialog, so they leave it with it.
            FormClosed += (sender, e) =>
            {
                foreach (GroupResolver.PluginDictionary module in GroupResolver.PluginDictionary.SearchConnection)
                {
                    module.activePath.CheckedChanged -= module.managerLength;
                    modules.Controls.Remove(module.activePath);
                }
            };
            OKButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(56, 324) };
            CancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(137, 324) };
            Controls.AddRange(new Control[] { brightness, chkEfisCpt, chkEfisFo, modules, OKButton, CancelButton });
            AcceptButton = OKButton;
            base.CancelButton = CancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(224, 359);
        }
    }
}

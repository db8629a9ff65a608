using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// The Phidget settings dialog (Command.doAdvanced): LED voltage and current limit, the two motor
    /// speeds and their reverse flags. The list choices are the texts OutlineFactory.ViewIcon and
    /// PublishComponent compare with; OK and Cancel are the other dialogs' buttons.
    /// </summary>
    internal sealed class ActionSite : Form
    {
        public ComboBox voltageList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public ComboBox currentList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public TrackBar motorSpeed = new TrackBar { Maximum = 100 };
        public TrackBar motorSpeed2 = new TrackBar { Maximum = 100 };
        public CheckBox reverse1 = new CheckBox();
        public CheckBox reverse2 = new CheckBox();

        public ActionSite(string voltage, string current, int speed1, int speed2, bool reverse1, bool reverse2)
        {
            foreach (int key in new[] { 164737, 164754, 164773, 164790 })
                voltageList.Items.Add(NetworkConverter.AttachTemplate(key));
            foreach (int key in new[] { 164803, 164814, 164825, 164836 })
                currentList.Items.Add(NetworkConverter.AttachTemplate(key));
            voltageList.SelectedItem = voltage;
            currentList.SelectedItem = current;
            motorSpeed.Value = speed1;
            motorSpeed2.Value = speed2;
            this.reverse1.Checked = reverse1;
            this.reverse2.Checked = reverse2;
            Button ok = new Button { Text = NetworkConverter.AttachTemplate(6957), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = NetworkConverter.AttachTemplate(685), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { voltageList, currentList, motorSpeed, this.reverse1, motorSpeed2, this.reverse2, ok, cancel });
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
        }
    }
}

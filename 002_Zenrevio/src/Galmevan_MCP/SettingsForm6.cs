/*
 * Dialog holding the serial port, baud rate, interval, threshold and two option checkboxes,
 * prefilled from the constructor arguments. The constructor runs InitializeComponent first, then
 * copies the numeric and boolean values into the track bars and checkboxes. It finally searches
 * the port and baud lists for entries whose text matches the given strings. The internal controls
 * let the caller read back the user's choices.
 */
using System.Windows.Forms;
namespace Galmevan_MCP
{
    public partial class SettingsForm6 : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox SerialGroupBox;
        private Label PortLabel;
        private Button OkButton;
        private Button CancelDialogButton;
        internal ComboBox PortComboBox;
        private GroupBox SettingsGroupBox;
        private Label IntervalLabel;
        internal TrackBar IntervalTrackBar;
        private Label ThresholdLabel;
        internal TrackBar ThresholdTrackBar;
        internal CheckBox AutoStartCheckBox;
        internal CheckBox VerboseCheckBox;
        internal ComboBox BaudComboBox;
        private Label BaudLabel;
        public SettingsForm6(string port, string baud, int interval, int threshold, bool autoStart, bool verbose)
        {
            InitializeComponent();
            // Selects the first port so something is chosen when the saved port is not in the
            // list. This throws if the list is empty.
            PortComboBox.SelectedIndex = 0;
            // TrackBar.Value throws ArgumentOutOfRangeException when the value lies outside the
            // bar's Minimum to Maximum range, and the same applies to the threshold bar.
            IntervalTrackBar.Value = interval;
            ThresholdTrackBar.Value = threshold;
            AutoStartCheckBox.Checked = autoStart;
            VerboseCheckBox.Checked = verbose;
            // Matches by ToString text and stops at the first equal entry. With no match, index 0
            // stays selected.
            for (int i = 0; i < PortComboBox.Items.Count; i++)
            {
                if (PortComboBox.Items[i].ToString() == port)
                {
                    PortComboBox.SelectedIndex = i;
                    break;
                }
            }
            // The baud list gets no default here, so when no item's text equals baud it keeps
            // whatever selection InitializeComponent left.
            for (int i = 0; i < BaudComboBox.Items.Count; i++)
            {
                if (BaudComboBox.Items[i].ToString() == baud)
                {
                    BaudComboBox.SelectedIndex = i;
                    // The return ends the constructor, and since this is the last step nothing
                    // after it is skipped.
                    return;
                }
            }
        }
    }
}

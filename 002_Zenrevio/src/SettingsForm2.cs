/*
 * Options dialog that shows six flags and a list of lines. The constructor fills each control from
 * its argument after InitializeComponent creates them.
 */
using System.Windows.Forms;

public partial class SettingsForm2 : Form {
    public SettingsForm2(bool first, bool second, bool third, bool fourth, bool fifth, bool sixth, string[] lines) {
        InitializeComponent();
        FirstCheckBox.Checked = first;
        SecondCheckBox.Checked = second;
        ThirdCheckBox.Checked = third;
        FourthCheckBox.Checked = fourth;
        FifthCheckBox.Checked = fifth;
        SixthCheckBox.Checked = sixth;
        // Each array element becomes one line of the multiline box.
        LinesTextBox.Lines = lines;
    }
}

/*
 * Shows three disabled check boxes whose checked states come from the constructor's arguments.
 */
using System.Windows.Forms;

public partial class SettingsForm5 : Form
{
    public SettingsForm5(bool optionOne, bool optionTwo, bool optionThree)
    {
        InitializeComponent();
        OptionOne.Checked = optionOne;
        OptionTwo.Checked = optionTwo;
        OptionThree.Checked = optionThree;
    }
}

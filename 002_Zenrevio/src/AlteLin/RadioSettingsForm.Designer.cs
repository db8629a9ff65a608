using System.Drawing;
using System.Windows.Forms;

namespace AlteLin
{
    internal partial class RadioSettingsForm
    {
        /// <summary>The radios page: a row for each radio and MCOM side; the options page: MCP support and the eleven encoder reversals.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tabControl = new TabControl { Location = new Point(8, 8), Size = new Size(330, 330) };
            radiosTabPage = new TabPage("Radios");
            optionsTabPage = new TabPage("Options");
            tabControl.TabPages.AddRange(new[] { radiosTabPage, optionsTabPage });

            int row = 0;
            Label[] labels = new Label[8];
            ComboBox[] combos = new ComboBox[8];
            foreach (string text in new[] { "COM 1", "COM 2", "NAV 1", "NAV 2", "ADF 1", "ADF 2", "MCOM 1", "MCOM 2" })
            {
                labels[row] = new Label { Text = text, Location = new Point(10, 14 + row * 30), AutoSize = true };
                combos[row] = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 10 + row * 30), Width = 220 };
                radiosTabPage.Controls.Add(labels[row]);
                radiosTabPage.Controls.Add(combos[row]);
                row++;
            }
            label1 = labels[0]; com1Combo = combos[0];
            label2 = labels[1]; com2Combo = combos[1];
            label3 = labels[2]; nav1Combo = combos[2];
            label4 = labels[3]; nav2Combo = combos[3];
            adf1Label = labels[4]; adf1Combo = combos[4];
            adf2Label = labels[5]; adf2Combo = combos[5];
            firstSwapLabel = labels[6]; firstSwapCombo = combos[6];
            secondSwapLabel = labels[7]; secondSwapCombo = combos[7];

            autoStartCheck = new CheckBox { Text = "MCP support", Location = new Point(10, 10), AutoSize = true };
            optionsTabPage.Controls.Add(autoStartCheck);
            CheckBox[] options = new CheckBox[11];
            for (int i = 0; i < options.Length; i++)
            {
                options[i] = new CheckBox { Text = "Reverse encoder " + (i + 1), Location = new Point(10, 36 + i * 24), AutoSize = true };
                optionsTabPage.Controls.Add(options[i]);
            }
            option1CheckBox = options[0]; option2CheckBox = options[1]; option3CheckBox = options[2];
            option4CheckBox = options[3]; option5CheckBox = options[4]; option6CheckBox = options[5];
            option7CheckBox = options[6]; option8CheckBox = options[7]; option9CheckBox = options[8];
            option10CheckBox = options[9]; option11CheckBox = options[10];

            okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(182, 346) };
            cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(263, 346) };
            Controls.AddRange(new Control[] { tabControl, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(346, 378);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Text = "FDS radios";
        }
    }
}

/*
 * Builds a settings dialog where the user picks which connected device serves each radio slot and
 * each of the two MCOM panels. It also shows an autostart flag and eleven option check boxes. The
 * constructor fills every combo box through ListDevices. ListDevices filters the shared device
 * list by type and preselects the device whose current assignment matches. The option states
 * arrive as a positional array whose entries map in order to option1 through option11.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlteLin
{
    internal partial class RadioSettingsForm : Form
    {
        /// <summary>
        /// Kept as a field so that every combo numbers devices by their positions in this one list.
        /// </summary>
        private List<ValvaFen.FDS.IRadio> devices;

        private System.ComponentModel.IContainer components;
        private Button okButton;
        private Button cancelButton;
        private TabControl tabControl;
        private TabPage radiosTabPage;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        internal ComboBox com1Combo;
        internal ComboBox nav2Combo;
        internal ComboBox com2Combo;
        internal ComboBox nav1Combo;
        private TabPage optionsTabPage;
        internal CheckBox autoStartCheck;
        internal ComboBox adf1Combo;
        private Label adf1Label;
        internal ComboBox adf2Combo;
        private Label adf2Label;
        internal CheckBox option6CheckBox;
        internal CheckBox option5CheckBox;
        internal CheckBox option4CheckBox;
        internal CheckBox option3CheckBox;
        internal CheckBox option2CheckBox;
        internal CheckBox option1CheckBox;
        internal CheckBox option9CheckBox;
        internal CheckBox option10CheckBox;
        internal CheckBox option8CheckBox;
        internal CheckBox option7CheckBox;
        internal CheckBox option11CheckBox;
        internal ComboBox secondSwapCombo;
        private Label secondSwapLabel;
        internal ComboBox firstSwapCombo;
        private Label firstSwapLabel;

        public RadioSettingsForm(List<ValvaFen.FDS.IRadio> devices, bool autoStart, bool[] options)
        {
            InitializeComponent();
            autoStartCheck.Checked = autoStart;
            this.devices = devices;
            SetRadioId(nav1Combo, BeldaLor.RadioIDEnum.NAV1);
            SetRadioId(nav2Combo, BeldaLor.RadioIDEnum.NAV2);
            SetRadioId(com1Combo, BeldaLor.RadioIDEnum.COM1);
            SetRadioId(com2Combo, BeldaLor.RadioIDEnum.COM2);
            SetRadioId(adf1Combo, BeldaLor.RadioIDEnum.ADF1);
            SetRadioId(adf2Combo, BeldaLor.RadioIDEnum.ADF2);
            // The first swap combo lists the captain-side MCOM panels, the second the first
            // officer's.
            SetComboEnabled(firstSwapCombo, true);
            SetComboEnabled(secondSwapCombo, false);
            // options must hold at least eleven entries, or indexing throws
            // IndexOutOfRangeException; entries beyond the eleventh are ignored.
            option1CheckBox.Checked = options[0];
            option2CheckBox.Checked = options[1];
            option3CheckBox.Checked = options[2];
            option4CheckBox.Checked = options[3];
            option5CheckBox.Checked = options[4];
            option6CheckBox.Checked = options[5];
            option7CheckBox.Checked = options[6];
            option8CheckBox.Checked = options[7];
            option9CheckBox.Checked = options[8];
            option10CheckBox.Checked = options[9];
            option11CheckBox.Checked = options[10];
        }

        /// <summary>
        /// Lists "None" and then each generic radio by its number in the device list (counted from 1,
        /// the number its display shows in setup mode), and selects the one assigned to the radio.
        /// </summary>
        private void SetRadioId(ComboBox combo, BeldaLor.RadioIDEnum radio)
        {
            ListDevices(combo, ValvaFen.FDS.RadioTypeEnum.Generic, "Radio ", d => d.radio == radio);
        }

        /// <summary>The same for the MCOM panels: the one on the captain's side (true) or the first officer's.</summary>
        private void SetComboEnabled(ComboBox combo, bool captain)
        {
            ListDevices(combo, ValvaFen.FDS.RadioTypeEnum.RMP, "MCOM ", d => d.mcomCaptain == captain);
        }

        /// <summary>
        /// Fills one combo box. Entry 0 is always None, followed by one entry per device of the
        /// given type, labelled with its list position and serial.
        /// </summary>
        private void ListDevices(ComboBox combo, ValvaFen.FDS.RadioTypeEnum type, string label, Func<ValvaFen.FDS.IRadio, bool> assigned)
        {
            combo.Items.Add("None");
            combo.SelectedIndex = 0;
            for (int i = 0; i < devices.Count; i++)
            {
                if (devices[i].radioType != type)
                    continue;
                // The number is the index in the whole list plus one, so devices of other types
                // still count. With devices [RMP, Generic A, Generic B], the radio combos read
                // None, Radio 2 (A), Radio 3 (B).
                combo.Items.Add(label + (i + 1) + " (" + devices[i].serial + ")");
                // If several devices match, the last one stays selected; if none matches, None
                // remains selected.
                if (assigned(devices[i]))
                    combo.SelectedIndex = combo.Items.Count - 1;
            }
        }
    }
}

/*
 * Fills a serial-connection settings dialog from a ConnectionSettings object. The constructor
 * first builds the designer controls. It then lists the machine's serial ports in sorted order,
 * beneath a placeholder entry, in two combo boxes, and selects the entries that match
 * settings.Title and settings.Footer. Next it copies the remaining settings into check boxes, text
 * boxes and combo boxes, and loads the device list from PanelController. The counter and delay
 * buttons forward to ChangeCounter or ChangeDelay with a step of plus or minus one, and the reset
 * button calls GlyphCell.Reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using System.IO.Ports;

namespace Dispatch
{
	public partial class SerialSettingsForm : Form
	{
		/// <summary>
		/// The internal controls can be read by other types in the assembly, while labels, group
		/// boxes, tab pages and buttons stay private to the form.
		/// </summary>
		private IContainer components;
		private Button okButton;
		private Button cancelButton;
		internal TextBox PortNameBox;
		private Label portNameLabel;
		internal CheckBox AutoOpenCheckBox;
		internal CheckBox EchoCheckBox;
		private GroupBox optionsGroupBox;
		internal CheckBox TimestampCheckBox;
		internal CheckBox DtrCheckBox;
		internal CheckBox HexSendCheckBox;
		internal CheckBox ParityCheckBox;
		internal CheckBox TimeStampSendCheckBox;
		private Label baudRateLabel;
		internal ComboBox BaudRateComboBox;
		internal CheckBox StopBitsCheckBox;
		internal CheckBox ShowSentCheckBox;
		private TabControl tabControl;
		private TabPage generalTabPage;
		private GroupBox connectionGroupBox;
		private GroupBox hintGroupBox;
		private Button resetButton;
		private Label primaryHintLabel;
		private Label resolvedHintLabel;
		private Button ResolvedHintButton;
		private Button PrimaryHintButton;
		private TabPage sendTabPage;
		private GroupBox sendGroupBox;
		internal CheckBox LoopCheckBox;
		private Label loopLabel;
		private GroupBox timingGroupBox;
		internal TextBox RetryCountBox;
		private Label retryCountLabel;
		internal TextBox TimeoutTextBox;
		internal TextBox BufferTextBox;
		private Label timeoutLabel;
		private GroupBox portGroupBox;
		private Label portLabel;
		internal ComboBox PortComboBox;
		private GroupBox headerGroupBox;
		internal TextBox LimitTextBox;
		internal TextBox HeaderTextBox;
		private Label limitLabel;
		internal CheckBox AutoScrollCheckBox;
		internal CheckBox CountCheckBox;
		private GroupBox secondPortGroupBox;
		internal ComboBox SecondPortComboBox;
		private Label secondPortLabel;
		private TabPage advancedTabPage;
		private Button testButton;
		private Label infoLabel;
		private GroupBox counterGroupBox;
		private Label counterLabel;
		internal TextBox CounterTextBox;
		private Button counterUpButton;
		private Button counterDownButton;
		private Button delayUpButton;
		private Button delayDownButton;
		private GroupBox delayGroupBox;
		internal TextBox DelayTextBox;
		internal TextBox TerminatorTextBox;
		private Label terminatorLabel;
		private GroupBox deviceGroupBox;
		private Label deviceLabel;
		internal CheckBox DtrEnableCheckBox;
		internal ComboBox DeviceComboBox;
		internal TextBox CommandTextBox;
		internal CheckBox RtsEnableCheckBox;
		internal CheckBox RtsCheckBox;
		internal ComboBox DataBitsComboBox;
		private Label dataBitsLabel;
		internal CheckBox HandshakeCheckBox;

		public SerialSettingsForm(ConnectionSettings settings)
		{
			// This call must come first because it creates every control the rest of the
			// constructor writes to; before it, those fields are null.
			InitializeComponent();

			// The placeholder takes index 0 in both lists, so index 0 is also the fallback
			// selection when no saved port name matches.
			PortComboBox.Items.Add("[Not installed]");
			SecondPortComboBox.Items.Add("[Not installed]");
			int selectedIndex = 0;
			int selectedIndex2 = 0;
			int selectedIndex3 = 0;
			// The counter starts at 0 and is incremented before comparing, so the first real port
			// gets index 1, after the placeholder. For example, with ports COM3 and COM1, sorting
			// gives COM1 at 1 and COM3 at 2, so a Title of "COM3" selects index 2. If a name
			// appears nowhere, its index stays 0.
			foreach (string item in SerialPort.GetPortNames().OrderBy((string x) => x))
			{
				selectedIndex3++;
				if (item == settings.Title)
				{
					selectedIndex = selectedIndex3;
				}
				if (item == settings.Footer)
				{
					selectedIndex2 = selectedIndex3;
				}
				PortComboBox.Items.Add(item);
				SecondPortComboBox.Items.Add(item);
			}
			PortComboBox.SelectedIndex = selectedIndex;
			SecondPortComboBox.SelectedIndex = selectedIndex2;
			PortNameBox.Text = settings.HostAddress;
			AutoOpenCheckBox.Checked = settings.IsEnabled;
			EchoCheckBox.Checked = settings.AutoConnect;
			ParityCheckBox.Checked = settings.EnableLogging;
			DtrEnableCheckBox.Checked = settings.IsReadOnly;
			DtrCheckBox.Checked = settings.ShowBorder;
			RtsCheckBox.Checked = settings.isPowerOn;
			HandshakeCheckBox.Checked = settings.HandshakeEnabled;
			TimestampCheckBox.Checked = settings.AllowResize;
			BufferTextBox.Text = settings.Tooltip;
			// A zero or negative value shows as an empty box rather than "0". Height, Index and
			// Offset below follow the same rule.
			TimeoutTextBox.Text = ((settings.Width > 0) ? settings.Width.ToString() : "");
			RetryCountBox.Text = ((settings.Height > 0) ? settings.Height.ToString() : "");
			PrimaryHintButton.Text = settings.PrimaryHint;
			ResolvedHintButton.Text = settings.ResolvedHint;
			HexSendCheckBox.Checked = settings.HexSend;
			LoopCheckBox.Checked = settings.IsLocked;
			RtsEnableCheckBox.Checked = settings.IsDirty;
			TimeStampSendCheckBox.Checked = settings.IsSelected;
			// Sequence is used directly as the index. Priority below is clamped to 0 only when it
			// is negative.
			BaudRateComboBox.SelectedIndex = settings.Sequence;
			StopBitsCheckBox.Checked = settings.UseDarkTheme;
			ShowSentCheckBox.Checked = settings.ShowHeader;
			AutoScrollCheckBox.Checked = settings.ShowToolbar;
			HeaderTextBox.Text = settings.Label;
			LimitTextBox.Text = ((settings.Index > 0) ? settings.Index.ToString() : "");
			TerminatorTextBox.Text = settings.Terminator;
			DelayTextBox.Text = ((settings.Offset > 0) ? settings.Offset.ToString() : "");
			DataBitsComboBox.SelectedIndex = ((settings.Priority >= 0) ? settings.Priority : 0);
			// A null OptionalId leaves the counter box empty.
			CounterTextBox.Text = (settings.OptionalId.HasValue ? settings.OptionalId.Value.ToString() : "");
			CountCheckBox.Checked = settings.IsVisible;
			CommandTextBox.Text = ((settings.Subtitle == null) ? "" : settings.Subtitle);
			// The device list may be null; the checks that follow then skip both filling the combo
			// box and matching the saved name.
			string[] array = PanelController.GetDeviceList();
			if (array != null)
			{
				DeviceComboBox.Items.AddRange(array);
			}
			int num = -1;
			if (settings.DeviceName != null && array != null)
			{
				num = Array.IndexOf(array, settings.DeviceName);
			}
			// Array.IndexOf returns -1 when DeviceName is not in the list, so the combo box keeps
			// its default of no selection.
			if (num != -1)
			{
				DeviceComboBox.SelectedIndex = num;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ResetButton_Click(object sender, EventArgs e)
		{
			GlyphCell.Reset();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CounterUpButton_Click(object sender, EventArgs e)
		{
			// The up and down buttons pass only the direction, +1 or -1. The amount of change and
			// any bounds are applied by ChangeCounter and ChangeDelay.
			ChangeCounter(1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CounterDownButton_Click(object sender, EventArgs e)
		{
			ChangeCounter(-1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DelayUpButton_Click(object sender, EventArgs e)
		{
			ChangeDelay(1);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DelayDownButton_Click(object sender, EventArgs e)
		{
			ChangeDelay(-1);
		}
	}
}

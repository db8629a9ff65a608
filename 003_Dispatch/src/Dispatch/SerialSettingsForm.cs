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

		/// <summary>
		/// Fills every control from the given settings; a null argument throws when the first
		/// property is read.
		/// </summary>
		public SerialSettingsForm(ConnectionSettings m)
		{
			InitializeComponent();

			// A placeholder entry sits at index 0 of both port lists, so a stored port that is not
			// currently present leaves the selection on the placeholder.
			PortComboBox.Items.Add("[Not installed]");
			SecondPortComboBox.Items.Add("[Not installed]");
			int selectedIndex = 0;
			int selectedIndex2 = 0;
			int selectedIndex3 = 0;
			// Ports are sorted so the list order does not depend on the order the system reports
			// them; the counter is shared by both lists because they receive identical items.
			foreach (string item in SerialPort.GetPortNames().OrderBy((string x) => x))
			{
				// Incremented before the comparison so the first real port gets index 1, matching
				// its position after the placeholder. With ports COM1 and COM3 and a stored COM3,
				// the selection becomes 2.
				selectedIndex3++;
				if (item == m.Title)
				{
					selectedIndex = selectedIndex3;
				}
				if (item == m.Footer)
				{
					selectedIndex2 = selectedIndex3;
				}
				PortComboBox.Items.Add(item);
				SecondPortComboBox.Items.Add(item);
			}
			PortComboBox.SelectedIndex = selectedIndex;
			SecondPortComboBox.SelectedIndex = selectedIndex2;
			PortNameBox.Text = m.HostAddress;
			AutoOpenCheckBox.Checked = m.IsEnabled;
			EchoCheckBox.Checked = m.AutoConnect;
			ParityCheckBox.Checked = m.EnableLogging;
			DtrEnableCheckBox.Checked = m.IsReadOnly;
			DtrCheckBox.Checked = m.ShowBorder;
			RtsCheckBox.Checked = m.isPowerOn;
			HandshakeCheckBox.Checked = m.HandshakeEnabled;
			TimestampCheckBox.Checked = m.AllowResize;
			BufferTextBox.Text = m.Tooltip;
			// Zero or negative values show as an empty box rather than as a number; the same rule
			// applies to the other numeric boxes below.
			TimeoutTextBox.Text = ((m.Width > 0) ? m.Width.ToString() : "");
			RetryCountBox.Text = ((m.Height > 0) ? m.Height.ToString() : "");
			PrimaryHintButton.Text = m.PrimaryHint;
			ResolvedHintButton.Text = m.ResolvedHint;
			HexSendCheckBox.Checked = m.HexSend;
			LoopCheckBox.Checked = m.IsLocked;
			RtsEnableCheckBox.Checked = m.IsDirty;
			TimeStampSendCheckBox.Checked = m.IsSelected;
			// The stored value is used directly as an index, so it must lie within the combo box's
			// item range or the assignment throws.
			BaudRateComboBox.SelectedIndex = m.Sequence;
			StopBitsCheckBox.Checked = m.UseDarkTheme;
			ShowSentCheckBox.Checked = m.ShowHeader;
			AutoScrollCheckBox.Checked = m.ShowToolbar;
			HeaderTextBox.Text = m.Label;
			LimitTextBox.Text = ((m.Index > 0) ? m.Index.ToString() : "");
			TerminatorTextBox.Text = m.Terminator;
			DelayTextBox.Text = ((m.Offset > 0) ? m.Offset.ToString() : "");
			// A negative stored value falls back to the first entry instead of throwing.
			DataBitsComboBox.SelectedIndex = ((m.Priority >= 0) ? m.Priority : 0);
			// No stored value shows as an empty box, while zero is still shown.
			CounterTextBox.Text = (m.OptionalId.HasValue ? m.OptionalId.Value.ToString() : "");
			CountCheckBox.Checked = m.IsVisible;
			CommandTextBox.Text = ((m.Subtitle == null) ? "" : m.Subtitle);
			// A null device list leaves the device box empty and unselected.
			string[] array = PanelController.GetDeviceList();
			if (array != null)
			{
				DeviceComboBox.Items.AddRange(array);
			}
			int num = -1;
			// The device selection is set only when the stored name appears in the current list;
			// otherwise the box keeps no selection.
			if (m.DeviceName != null && array != null)
			{
				num = Array.IndexOf(array, m.DeviceName);
			}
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

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dispatch
{
	// The designer half of the settings dialog: three tabs with the links' settings; OK and
	// Cancel close it with that result, the caller applies the values.
	public partial class SerialSettingsForm
	{
		private static T Place<T>(Control parent, T control, int x, int y, int width, string text = null) where T : Control
		{
			control.Location = new Point(x, y);
			control.Width = width;
			if (text != null)
			{
				control.Text = text;
			}
			parent.Controls.Add(control);
			return control;
		}

		private GroupBox Group(Control parent, string text, int y, int height)
		{
			GroupBox box = Place(parent, new GroupBox(), 6, y, 430, text);
			box.Height = height;
			return box;
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			SuspendLayout();
			tabControl = Place(this, new TabControl(), 8, 8, 452);
			tabControl.Height = 400;
			generalTabPage = new TabPage("General");
			sendTabPage = new TabPage("Links");
			advancedTabPage = new TabPage("Advanced");
			tabControl.TabPages.AddRange(new[] { generalTabPage, sendTabPage, advancedTabPage });

			connectionGroupBox = Group(generalTabPage, "Server", 6, 80);
			portNameLabel = Place(connectionGroupBox, new Label(), 8, 22, 120, "Server address");
			PortNameBox = Place(connectionGroupBox, new TextBox(), 140, 20, 150);
			baudRateLabel = Place(connectionGroupBox, new Label(), 8, 50, 120, "CDU");
			BaudRateComboBox = Place(connectionGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 140, 48, 150);
			BaudRateComboBox.Items.AddRange(new object[] { "Captain", "First officer" });
			optionsGroupBox = Group(generalTabPage, "Options", 92, 150);
			AutoOpenCheckBox = Place(optionsGroupBox, new CheckBox(), 8, 20, 200, "Preferred host");
			EchoCheckBox = Place(optionsGroupBox, new CheckBox(), 8, 44, 200, "Captain side");
			ParityCheckBox = Place(optionsGroupBox, new CheckBox(), 8, 68, 200, "Logging");
			DtrCheckBox = Place(optionsGroupBox, new CheckBox(), 8, 92, 200, "Window border");
			TimestampCheckBox = Place(optionsGroupBox, new CheckBox(), 8, 116, 200, "Start minimized");
			RtsCheckBox = Place(optionsGroupBox, new CheckBox(), 220, 20, 200, "Alternative keypad");
			DtrEnableCheckBox = Place(optionsGroupBox, new CheckBox(), 220, 44, 200, "Read only");
			HandshakeCheckBox = Place(optionsGroupBox, new CheckBox(), 220, 68, 200, "Handshake");
			HexSendCheckBox = Place(optionsGroupBox, new CheckBox(), 220, 92, 200, "Hex");
			StopBitsCheckBox = Place(optionsGroupBox, new CheckBox(), 220, 116, 200, "Dark theme");
			hintGroupBox = Group(generalTabPage, "Fonts", 248, 80);
			primaryHintLabel = Place(hintGroupBox, new Label(), 8, 24, 60, "Large");
			PrimaryHintButton = Place(hintGroupBox, new Button(), 70, 20, 140);
			resolvedHintLabel = Place(hintGroupBox, new Label(), 220, 24, 60, "Small");
			ResolvedHintButton = Place(hintGroupBox, new Button(), 282, 20, 140);
			resetButton = Place(hintGroupBox, new Button(), 8, 50, 100, "Reset");
			resetButton.Click += ResetButton_Click;

			portGroupBox = Group(sendTabPage, "Serial CDU", 6, 80);
			portLabel = Place(portGroupBox, new Label(), 8, 22, 120, "Port");
			PortComboBox = Place(portGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 140, 20, 150);
			secondPortGroupBox = Group(sendTabPage, "Second serial CDU", 92, 56);
			secondPortLabel = Place(secondPortGroupBox, new Label(), 8, 22, 120, "Port");
			SecondPortComboBox = Place(secondPortGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 140, 20, 150);
			timingGroupBox = Group(sendTabPage, "Keypad link", 154, 80);
			timeoutLabel = Place(timingGroupBox, new Label(), 8, 22, 60, "Host");
			BufferTextBox = Place(timingGroupBox, new TextBox(), 70, 20, 150);
			TimeoutTextBox = Place(timingGroupBox, new TextBox(), 230, 20, 60);
			retryCountLabel = Place(timingGroupBox, new Label(), 8, 50, 60, "Height");
			RetryCountBox = Place(timingGroupBox, new TextBox(), 70, 48, 60);
			headerGroupBox = Group(sendTabPage, "Hardware server", 240, 80);
			limitLabel = Place(headerGroupBox, new Label(), 8, 22, 60, "Host");
			HeaderTextBox = Place(headerGroupBox, new TextBox(), 70, 20, 150);
			LimitTextBox = Place(headerGroupBox, new TextBox(), 230, 20, 60);
			AutoScrollCheckBox = Place(headerGroupBox, new CheckBox(), 8, 48, 150, "Toolbar");
			CountCheckBox = Place(headerGroupBox, new CheckBox(), 160, 48, 150, "Visible");

			sendGroupBox = Group(advancedTabPage, "Text client", 6, 80);
			loopLabel = Place(sendGroupBox, new Label(), 8, 22, 80, "Host:port");
			CommandTextBox = Place(sendGroupBox, new TextBox(), 90, 20, 200);
			LoopCheckBox = Place(sendGroupBox, new CheckBox(), 8, 48, 200, "interfaceIT board");
			ShowSentCheckBox = Place(sendGroupBox, new CheckBox(), 220, 48, 200, "Header");
			deviceGroupBox = Group(advancedTabPage, "interfaceIT", 92, 56);
			deviceLabel = Place(deviceGroupBox, new Label(), 8, 22, 80, "Board");
			DeviceComboBox = Place(deviceGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 90, 20, 200);
			DataBitsComboBox = Place(deviceGroupBox, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 300, 20, 120);
			DataBitsComboBox.Items.AddRange(new object[] { "1", "2" });
			dataBitsLabel = new Label();
			delayGroupBox = Group(advancedTabPage, "Second TCP link port", 154, 56);
			DelayTextBox = Place(delayGroupBox, new TextBox(), 8, 20, 80);
			delayDownButton = Place(delayGroupBox, new Button(), 96, 18, 30, "-");
			delayUpButton = Place(delayGroupBox, new Button(), 130, 18, 30, "+");
			terminatorLabel = Place(delayGroupBox, new Label(), 170, 22, 70, "Terminator");
			TerminatorTextBox = Place(delayGroupBox, new TextBox(), 240, 20, 80);
			delayDownButton.Click += DelayDownButton_Click;
			delayUpButton.Click += DelayUpButton_Click;
			counterGroupBox = Group(advancedTabPage, "Terminal server port", 216, 56);
			CounterTextBox = Place(counterGroupBox, new TextBox(), 8, 20, 80);
			counterDownButton = Place(counterGroupBox, new Button(), 96, 18, 30, "-");
			counterUpButton = Place(counterGroupBox, new Button(), 130, 18, 30, "+");
			counterLabel = new Label();
			counterDownButton.Click += CounterDownButton_Click;
			counterUpButton.Click += CounterUpButton_Click;
			RtsEnableCheckBox = Place(advancedTabPage, new CheckBox(), 12, 280, 200, "Changed");
			TimeStampSendCheckBox = Place(advancedTabPage, new CheckBox(), 220, 280, 200, "Selected");
			infoLabel = Place(advancedTabPage, new Label(), 12, 310, 300);
			testButton = new Button();

			okButton = Place(this, new Button { DialogResult = DialogResult.OK }, 300, 416, 75, "OK");
			cancelButton = Place(this, new Button { DialogResult = DialogResult.Cancel }, 385, 416, 75, "Cancel");
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(470, 450);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "CDU settings";
			ResumeLayout(false);
		}

		private static void Step(TextBox box, int delta)
		{
			int.TryParse(box.Text, out int value);
			box.Text = (value + delta).ToString();
		}

		private void ChangeCounter(int delta)
		{
			Step(CounterTextBox, delta);
		}

		private void ChangeDelay(int delta)
		{
			Step(DelayTextBox, delta);
		}
	}
}

/*
 * A settings dialog that edits a working copy of the program's configuration and builds the
 * controls that bind each I/O element to a hardware board and port. The constructor copies the
 * keyword-to-address map from the given settings and loads the general options into the designer
 * controls. addHardwareControls makes the board, port, port-text and modifier controls used by
 * every binding row, and its handlers write the user's choices straight into a HardwareAddress
 * stored in configuration.keywordsMap. Hal input events go through onInput and onAnalogInput,
 * which record the last detected address so Detect buttons can apply it. The combined tab groups
 * elements by domain and then by type, in collapsible rows whose panels fill only when shown, and
 * a search box filters them one second after the last key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CyvoTor;
using System.Linq;
using BeldaLor;


namespace ZenreVio
{
	public sealed partial class Activity : Form, IConfigBuilder
	{
		/// <summary>
		/// Working copy edited by the dialog. The constructor fills keywordsMap and propStoreLength
		/// from the incoming settings, and the binding controls change the HardwareAddress objects
		/// held in its arrays.
		/// </summary>
		public ActivatorType configuration = new ActivatorType();

		/// <summary>
		/// Built in Activity_Load: for each IndicatorColor, two trackbars whose positions match
		/// propStoreLength[color][0] and [1].
		/// </summary>
		public Dictionary<IndicatorColor, TrackBar[]> trackbars;


		/// <summary>
		/// Display names per tab. The KEYWORDS entry is added in the constructor only when that
		/// feature is enabled.
		/// </summary>
		Dictionary<ConfigTabEnum, String> tabNames = new Dictionary<ConfigTabEnum, String>() {
			{ ConfigTabEnum.COCKPIT_BUILDER,	"Cockpit Builder"},
			{ ConfigTabEnum.OVERHEAD_PANEL,		"Overhead panel"},
			{ ConfigTabEnum.GLARESHIELD,		"Glare Shield / Forward panel"},
			{ ConfigTabEnum.PEDESTAL,			"Main panel / Pedestal"},
			{ ConfigTabEnum.FMC,				"FMC Unit"},
			{ ConfigTabEnum.SIDE_PANEL_LEFT,	"Left side panel"},
			{ ConfigTabEnum.SIDE_PANEL_RIGHT,	"Right side panel"},
			{ ConfigTabEnum.EFIS_LEFT,			"Left EFIS"},
			{ ConfigTabEnum.LED_CONFIG,			"Indicator Brightness"},
			{ ConfigTabEnum.EFIS_RIGHT,			"Right EFIS"},
			{ ConfigTabEnum.ECAM,				"Displays"},
			{ ConfigTabEnum.ISFD,				"ISFD Display"},
		};

		/// <summary>
		/// Container control for each tab. buildConfigTab looks a tab's container up here by its
		/// enum value.
		/// </summary>
		Dictionary<ConfigTabEnum, Control> configContainers = new Dictionary<ConfigTabEnum, Control>();
		/// <summary>
		/// Labels that show the most recently detected input. inputLabel is added first in the
		/// constructor, so index 0 is always inputLabel, and showAnalogInput relies on that.
		/// showGauge appends more labels.
		/// </summary>
		List<Label> autoConfigLabels = new List<Label>();

		/// <summary>
		/// Last switch address reported by onInput. Detect buttons on SWITCH rows read it.
		/// </summary>
		HardwareAddress lastInput;
		/// <summary>
		/// Last analog address chosen by the axis detection in onAnalogInput. Detect buttons on
		/// ANALOG rows read it.
		/// </summary>
		HardwareAddress lastAnalogInput;
		/// <summary>
		/// Debounce timer for the search box. textBox1_KeyUp restarts it, and searchTimer_Tick
		/// applies the filter.
		/// </summary>
		System.Windows.Forms.Timer searchTimer = new System.Windows.Forms.Timer();

		/// <summary>
		/// Address and time of the last nonzero switch state. onInput uses them to treat a release
		/// within 10 ms of a press as that press.
		/// </summary>
		HardwareAddress prevActiveInput;
		DateTime prevActiveInputTime = DateTime.MinValue;

		/// <summary>
		/// Per-axis detection window: the lowest and highest values seen recently and when each was
		/// last set.
		/// </summary>
		private sealed class VectorTree
		{
			public DateTime timeMin;
			public DateTime timeMax;
			public double? valueMin;
			public double? valueMax;
		}

		/// <summary>
		/// Keyed by family, serial and port concatenated into one string, with one entry per analog
		/// axis under detection.
		/// </summary>
		Dictionary<string, VectorTree> axisAutoconfigData = new Dictionary<string, VectorTree>();

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage mainTab;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox webserverPort;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label7;
		public System.Windows.Forms.TextBox autoFailuresPerDay;
		public System.Windows.Forms.CheckBox quickstart;
		private System.Windows.Forms.TabPage driversTab;
		private System.Windows.Forms.TableLayoutPanel driverTable;
		private System.Windows.Forms.GroupBox groupBox3;
		internal System.Windows.Forms.ComboBox logging;
		private System.Windows.Forms.GroupBox groupBox5;
		internal System.Windows.Forms.TextBox tailNumber;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		internal System.Windows.Forms.ComboBox acarsProfile;
		internal System.Windows.Forms.TextBox acarsHost;
		private System.Windows.Forms.Label label8;
		internal System.Windows.Forms.ComboBox updates;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TableLayoutPanel ledContainer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label11;
		public System.Windows.Forms.CheckBox startMinimized;
		public System.Windows.Forms.ComboBox situation;
		private System.Windows.Forms.Label label12;
		public System.Windows.Forms.ComboBox simulator;
		private System.Windows.Forms.GroupBox groupBox6;
		public System.Windows.Forms.TrackBar gaugeSmoothing;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		public System.Windows.Forms.CheckBox debugMode;
		internal System.Windows.Forms.TabPage combinedConfig;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label inputLabel;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		internal System.Windows.Forms.NumericUpDown printMarginLeft;
		internal System.Windows.Forms.NumericUpDown printMarginTop;
		internal System.Windows.Forms.CheckBox negativeRadioFreq;
		public System.Windows.Forms.CheckBox chkAutoRestart;
		internal System.Windows.Forms.CheckBox cbMonitorBetaReleases;

		/// <summary>
		/// Order matters: the map copy needs no controls, but everything after InitializeComponent
		/// assigns to designer controls that do not exist before it runs.
		/// </summary>
		public Activity(ActivatorType settings)
		{
			if (TemplateProvider.keywordsCount.isEnabled)
				tabNames.Add(ConfigTabEnum.KEYWORDS, "Special keywords");

			// Builds new arrays and new HardwareAddress objects from the originals, so the
			// dialog's arrays are separate from those held by settings.
			configuration.keywordsMap = new Dictionary<string, HardwareAddress[]>();
			foreach (string key in settings.keywordsMap.Keys)
			{
				HardwareAddress[] source = settings.keywordsMap[key];
				HardwareAddress[] copy = new HardwareAddress[source.Length];
				for (int i = 0; i < source.Length; i++)
				{
					copy[i] = new HardwareAddress(source[i]);
				}
				configuration.keywordsMap[key] = copy;
			}
			// Read later by Activity_Load to set the initial trackbar positions.
			configuration.propStoreLength = settings.propStoreLength;

			InitializeComponent();

			// Only simulators for which ChangeLine returns true are listed, and index counts
			// listed entries only, so selected is a position in the combo box. Example: with enum
			// values A, B, C where B is filtered out and settings name C, selected becomes 1. If
			// the configured simulator is not listed, the first listed one is selected.
			int index = 0;
			int selected = 0;
			foreach (SimulatorEnum sim in Enum.GetValues(typeof(SimulatorEnum)))
			{
				if (PathTree.EditClient.ChangeLine(sim))
				{
					if (sim == settings.nodeAvailable)
						selected = index;
					simulator.Items.Add(Enum.GetName(typeof(SimulatorEnum), sim));
					index++;
				}
			}
			simulator.SelectedIndex = selected;
			webserverPort.Text = settings.parentVersion.ToString();
			quickstart.Checked = settings.activePath;
			autoFailuresPerDay.Text = settings.managerLength.ToString();
			// The enum value is used directly as an index into the two logging items added by
			// InitializeComponent.
			logging.SelectedIndex = (int)settings.namesAvailable;
			acarsHost.Text = settings.namesInitialized;
			tailNumber.Text = settings.childSession;
			negativeRadioFreq.Checked = settings.uri;

			// If several profiles match, the last one wins. If none match, index stays 0. The
			// Count check leaves nothing selected when the profile list is empty.
			string[] profiles = SelectionStream.activePath.RemoveTreeNode();
			acarsProfile.Items.AddRange(profiles);
			index = 0;
			for (int i = 0; i < profiles.Length; i++)
			{
				if (profiles[i] == settings.pathDisposed)
					index = i;
			}
			if (acarsProfile.Items.Count > index)
				acarsProfile.SelectedIndex = index;

			// Defaults to position 1 when no option name matches settings.parentMessage. index
			// counts every enum value because every option is added.
			int situationIndex = 1;
			index = 0;
			foreach (Quickstart.QuickStartOptionEnum option in Enum.GetValues(typeof(Quickstart.QuickStartOptionEnum)))
			{
				string optionName = Quickstart.getName(option);
				if (optionName == settings.parentMessage)
					situationIndex = index;
				index++;
				situation.Items.Add(optionName);
			}
			situation.SelectedIndex = situationIndex;
			// Used as a direct index into the three update items added by InitializeComponent.
			updates.SelectedIndex = settings.keywordsCount;
			cbMonitorBetaReleases.Checked = settings.syncObject;
			startMinimized.Checked = settings.namesHandle;
			debugMode.Checked = settings.addressCollection;
			chkAutoRestart.Checked = settings.filterID;
			// InitializeComponent limits this trackbar to 10..100. TrackBar throws
			// ArgumentOutOfRangeException for a value outside that range.
			gaugeSmoothing.Value = settings.propStoreMap;

			// Both subscriptions are removed in Activity_FormClosing, so the Hal does not keep
			// calling into a closed form.
			Hal.instance.inputEventHandler += onInput;
			Hal.instance.analogInputEventHandler += onAnalogInput;
			searchTimer.Tick += searchTimer_Tick;

			// The designer limits both margins to -1000..1000. NumericUpDown throws for values
			// outside that range.
			printMarginLeft.Value = (decimal)settings.activeMessage;
			printMarginTop.Value = (decimal)settings.messageHandle;
			autoConfigLabels.Add(inputLabel);
			rebuildDriverTab();
		}


		/// <summary>
		/// Static and shared across instances, so it is accessed under a lock both here and in
		/// Activity_FormClosing.
		/// </summary>
		static Dictionary<HardwareAddress, IConfigInputControl[]> trackbarInputList = new Dictionary<HardwareAddress, IConfigInputControl[]>();

		/// <summary>
		/// Runs only while IOElement.inConfig is set. For each valid address it reads the analog
		/// input scaled to 0..100 and pushes the value to every control registered for it. A null
		/// reading skips that address for this pass.
		/// </summary>
		public static void DisableDisk()
		{
			if (IOElement.inConfig)
				lock (trackbarInputList)
					foreach ( KeyValuePair<HardwareAddress, IConfigInputControl[]> x in trackbarInputList)
						if (x.Key.IsValid())
						{
							int? value = Hal.instance.getAnalogInput(x.Key, 0, 100);
							if ( value != null )
								foreach(var y in x.Value)
									y.setInput( value.Value) ;
						}
		}

		/// <summary>
		/// Clears the table first, so repeated calls rebuild it rather than append to it. Each
		/// driver gets one row: an optional instance button in column 0, its name in column 1, and
		/// a flow panel in column 2 holding its controls plus an optional advanced button. Layout
		/// is suspended while the rows are added.
		/// </summary>
		public void rebuildDriverTab()
		{
			int row = 0;
			driverTable.SuspendLayout();
			driverTable.Controls.Clear();
			foreach(HardwareConfigControls config in CyvoTor.Hal.instance.getConfigControls( this ))
			{
				Label thisLabel = new Label();
				thisLabel.Text = config.name;
				thisLabel.AutoSize = true;
				thisLabel.TextAlign = ContentAlignment.MiddleLeft;
				thisLabel.Dock = DockStyle.Fill;

				if (config.instanceButton != null)
				{
					driverTable.Controls.Add(config.instanceButton, 0, row);
				}

				driverTable.Controls.Add(thisLabel, 1, row);

				var panel = new FlowLayoutPanel();
				panel.Dock = DockStyle.Fill;
				panel.Height = 25;
				foreach (Control c in config.controls)
				{
					panel.Controls.Add(c);
				}

				if (config.advancedButton != null)
				{
					panel.Controls.Add(config.advancedButton);
				}

				driverTable.Controls.Add(panel, 2, row);

				row++;
			}
			driverTable.ResumeLayout();
		}

		/// <summary>
		/// Returns four controls in a fixed order: board list, port list, port text box, modifier
		/// box. Callers index into the array by position. The handlers keep a reference to current
		/// and change it in place. Item 0 is always the "None" string, so real entries start at
		/// index 1. If more than one entry matches the current serial and family, the last one
		/// wins.
		/// </summary>
		Control[] addHardwareControls(HardwareAddress current, bool isInput, IEnumerable<HardwareEntry> entries, params IOElementType[] validIOTypes)
		{
			ComboBox boardBox = new ComboBox();
			ComboBox portBox = new ComboBox();
			TextBox portString = new TextBox();
			TextBox modifierTextBox = new TextBox();
			portBox.DropDownStyle = ComboBoxStyle.DropDownList;
			portBox.Width = 250;
			boardBox.Width = 210;
			modifierTextBox.Width = 50;
			modifierTextBox.Visible = false;


			int index = 0;


			// always allow user to set it to none
			boardBox.Items.Add("None");

			modifierTextBox.Text = current.modifierString;

			foreach (HardwareEntry entry in entries)
			{
				if (current.serial == entry.serialID && current.family == entry.family)
				{
					index = boardBox.Items.Count;
				}

				boardBox.Items.Add(entry);
			}
			boardBox.DropDownStyle = ComboBoxStyle.DropDownList;

			boardBox.SelectedIndexChanged += (sender, e) =>
			{
				// The "None" item is a string, so the as-cast yields null and the address is
				// cleared below.
				HardwareEntry selectedEntry = boardBox.Items[boardBox.SelectedIndex] as HardwareEntry;
				GateSelectorEnum selector = selectedEntry == null ? GateSelectorEnum.NONE : selectedEntry.Lookup();
				// The port list is cleared only for dropdown boards. For other selectors it stays
				// hidden.
				if (selector == GateSelectorEnum.DROPDOWN)
					portBox.Items.Clear();

				if (selectedEntry == null)
				{
					// Choosing "None" hides every port control and resets serial and family.
					portBox.Visible = portString.Visible = modifierTextBox.Visible = false;
					current.serial = "";
					current.family = MenuItemDesigner.parentVersion;
					return;
				}

				current.serial = selectedEntry.serialID;
				current.family = selectedEntry.family;
				int selectedPort = 0;

				if (selector == GateSelectorEnum.DROPDOWN)
				{
					// getPortOptions returns the options and reports the one to preselect through
					// selectedPort. Setting SelectedIndex fires the port handler, which writes
					// port and ElementType into current.
					PortOption[] options = selectedEntry.getPortOptions(current, isInput, validIOTypes, ref selectedPort);
					if (options.Length != 0)
					{
						portBox.Items.AddRange(options);
						portBox.SelectedIndex = selectedPort;
					}
					portBox.Visible = true;
					portString.Visible = false;
					return;
				}

				// Text-style selectors show the text box prefilled from current: the port
				// formatted through a template for TEXTHEX, an address built from current for
				// ADDRESS, the decimal port for NUMBER, or the raw portString for TEXT. The
				// selector is stored in Tag for the Validating handler.
				if (selector == GateSelectorEnum.TEXT || selector == GateSelectorEnum.TEXTHEX || selector == GateSelectorEnum.ADDRESS || selector == GateSelectorEnum.NUMBER)
				{
					if (selector == GateSelectorEnum.TEXTHEX)
						portString.Text = string.Format(NetworkConverter.AttachTemplate(50004), current.port);
					else if (selector == GateSelectorEnum.ADDRESS)
						portString.Text = GroupInvoker.InsertNode(current).ToString();
					else if (selector == GateSelectorEnum.NUMBER)
						portString.Text = current.port.ToString();
					else
						portString.Text = current.portString;
					portString.Visible = true;
					portBox.Visible = false;
					portString.Tag = selector;
					return;
				}

				// Any other selector shows neither port control.
				portBox.Visible = portString.Visible = false;
			};

			// Shows the modifier box only when the Hal says the chosen port and element type need
			// one.
			portBox.SelectedIndexChanged += (sender, e) =>
			{
				PortOption option = portBox.Items[portBox.SelectedIndex] as PortOption;
				current.port = option != null ? option.port : 0;
				current.ElementType = option.ElementType;
				modifierTextBox.Visible = Hal.instance.needModifier(current, current.ElementType.Value);
			};

			// The text is stored before it is parsed, so current keeps the entered modifier even
			// when it is rejected. Setting e.Cancel keeps focus in the box until the input is
			// valid.
			modifierTextBox.Validating += (sender, e) =>
			{
				TextBox box = (TextBox)sender;
				current.modifierString = box.Text;
				bool valid = Hal.instance.parseModifier(current);
				if (!valid)
				{
					MessageBox.Show(NetworkConverter.AttachTemplate(224381), NetworkConverter.AttachTemplate(224448), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				e.Cancel = !valid;
			};

			// ADDRESS text is parsed by CheckActivator and stored in its ToString form. TEXT is
			// stored trimmed. Otherwise the text is parsed as base 16 for TEXTHEX and base 10 for
			// the rest. Example: "1A" with TEXTHEX gives 26.
			portString.Validating += (sender, e) =>
			{
				TextBox box = (TextBox)sender;
				GateSelectorEnum selector = (GateSelectorEnum)box.Tag;
				try
				{
					if (selector == GateSelectorEnum.ADDRESS)
					{
						GroupInvoker address = GroupInvoker.CheckActivator(box.Text.Trim());
						if (address == null)
						{
							MessageBox.Show(NetworkConverter.AttachTemplate(224475), NetworkConverter.AttachTemplate(224448), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							e.Cancel = true;
						}
						else
						{
							current.portString = address.ToString();
						}
					}
					else if (selector == GateSelectorEnum.TEXT)
					{
						current.portString = box.Text.Trim();
					}
					else
					{
						// The value is assigned before the range checks, so a rejected number
						// still remains in current.port. Convert.ToInt32("FFFFFFFF", 16) returns
						// -1, which the check below rejects.
						current.port = Convert.ToInt32(box.Text.Trim(), selector == GateSelectorEnum.TEXTHEX ? 16 : 10);
						if (current.port < 0)
							throw new Exception();
						// NUMBER ports above 9999 are rejected. Example: "10000" shows the NUMBER
						// error message.
						if (selector == GateSelectorEnum.NUMBER && current.port > 9999)
							throw new Exception();
					}
				}
				catch (Exception)
				{
					string message;
					if (selector == GateSelectorEnum.NUMBER)
					{
						message = NetworkConverter.AttachTemplate(224538);
					}
					else
					{
						string kind = selector == GateSelectorEnum.TEXTHEX ? NetworkConverter.AttachTemplate(224650) : NetworkConverter.AttachTemplate(224635);
						message = NetworkConverter.AttachTemplate(224673) + kind + NetworkConverter.AttachTemplate(224706);
					}
					MessageBox.Show(message, NetworkConverter.AttachTemplate(224448), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.Cancel = true;
				}
			};

			// Set last so the handlers above run once for the initial selection, which shows the
			// right port control and fills it.
			boardBox.SelectedIndex = index;

			Control[] retval = { boardBox, portBox, portString, modifierTextBox };

			return retval;
		}

		/// <summary>
		/// Returns the first address stored under the gauge's name. If there is none, it creates a
		/// one-element array seeded with the gauge's calibration points. If one exists, it
		/// reconciles that address's calibration points with the gauge's.
		/// </summary>
		HardwareAddress retrieveAddress(Gauge current)
		{
			string name = current.Name;
			HardwareAddress curr;
			if (!configuration.keywordsMap.ContainsKey(name))
			{
				curr = new HardwareAddress(null, "", 0, null, null, current.calibrationPoints);
				configuration.keywordsMap[name] = new HardwareAddress[] { curr };
			}
			else
			{
				curr = configuration.keywordsMap[name][0];
				curr.fixCalibrationPoints(current.calibrationPoints);
			}
			return curr;
		}

		/// <summary>
		/// Returns the array stored under the name. If there is none, it first stores a single
		/// blank address.
		/// </summary>
		HardwareAddress[] retrieveAddressArray(string name)
		{
			HardwareAddress[] currentArray;
			if (!configuration.keywordsMap.ContainsKey(name))
			{
				currentArray = new HardwareAddress[] { new HardwareAddress(null, "", 0, null, null, PackageAttribute.parentVersion) };
				configuration.keywordsMap[name] = currentArray;
			}
			else
			{
				currentArray = configuration.keywordsMap[name];
			}
			return currentArray;
		}

		/// <summary>
		/// Lays out one gauge block: the calibration control acts as the group, with the board
		/// list, port list and port text box added inside it. Only hardware entries flagged as
		/// gauges are offered. gaugeY advances by the block's height so the next gauge stacks below
		/// it.
		/// </summary>
		void portBuilder(Gauge currentGauge, Control panel, ref int gaugeY)
		{
			var addr = retrieveAddress(currentGauge);


			HardwareAddress current = addr;

			bool isInput = false;

			Control[] controls = addHardwareControls(current, isInput, CyvoTor.HardwareEntry.GetAll().Where(x => x.gauge), IOElementType.GAUGE);

			Control gaugeControl = addr.CalibrationData.getConfig(currentGauge, addr);

			ComboBox boardBox = (ComboBox)controls[0];
			Control portBox = controls[1];
			Control labelBox = controls[2];

			gaugeControl.Location = new Point(0, gaugeY);

			int configOffset = 20;

			// A help line pushes the board and port controls down by 20 pixels.
			if (currentGauge.help != null)
			{
				Label label = new Label();
				label.AutoSize = true;
				label.Text = currentGauge.help;
				label.Location = new Point(10, configOffset);
				configOffset += 20;
				gaugeControl.Controls.Add(label);
			}

			boardBox.Location = new Point(10, configOffset);
			portBox.Location = new Point(240, configOffset);
			labelBox.Location = new Point(240, configOffset);

			gaugeControl.Controls.Add(boardBox);
			gaugeControl.Controls.Add(portBox);
			gaugeControl.Controls.Add(labelBox);
			panel.Controls.Add(gaugeControl);
			gaugeY += gaugeControl.Height;
		}

		/// <summary>
		/// Adds one panel for an identifier, with one line per configured address. y counts lines
		/// across the whole container, so it sets the panel's position and, by its parity,
		/// alternates the background colour. Each line is the title label's height plus 5.
		/// </summary>
		void portBuilderHelper(IOElement element, string name, Control container, IOElementType type,
			Action reloadCallback, bool supportsArray, ref int y)
		{
			Label title = new Label();

			int configLineHeight = title.Height + 5;

			// Switches and encoders are inputs. Every other type is treated as an output when
			// filtering hardware below.
			bool isInput = type == IOElementType.SWITCH || type == IOElementType.ENCODER;
			bool allowsMultiple = type == IOElementType.INDICATOR || type == IOElementType.INDICATOR || type == IOElementType.INDICATOR || type == IOElementType.SERIAL_READ;

			title.Text = name;
			title.Location = new Point(10, 8);
			title.AutoSize = true;

			Panel group = new Panel();
			group.BackColor = y % 2 == 0 || !supportsArray ? Color.WhiteSmoke : Color.White;
			group.Location = new Point(10, configLineHeight * y);
			var currentAddresses = retrieveAddressArray(name);
			int subGaugeY = 0;
			List<HardwareEntry> entries = new List<HardwareEntry>();

			// Pseudo entries come before real hardware: a UART entry only for SERIAL_READ, and a
			// virtual device when BuilderDesigner.DisableDisk returns something for this element.
			if (type == IOElementType.SERIAL_READ ) {
				entries.Add(new HardwareEntry("UART", "FTDI UART", "", 0, 0, false, false, false, 0, 0));
			}

			if ( BuilderDesigner.DisableDisk(element) != null ) {
				entries.Add(new HardwareEntry("Virtual", "Virtual Device", "", 0, 1, false, false, false, 0, 0));
			}

			// Keeps only hardware that can serve this type: LCD support, numerical displays,
			// analog or encoder counts, or else a positive count of inputs or outputs.
			foreach (HardwareEntry entry in CyvoTor.HardwareEntry.GetAll())
			{
				if (type == IOElementType.LCD)
				{
					if (!entry.lcd)
						continue;
				}
				else if (type == IOElementType.INDICATOR) {
					if (!entry.numerical)
						continue;
				}
				else if (type == IOElementType.ANALOG ) {
					if (entry.analog == 0)
						continue;
				}
				else if ( type == IOElementType.ENCODER) {
					if (entry.encoders == 0)
						continue;
				}
				else {
					// && binds tighter than ||, so an entry is skipped when it is an input row and
					// the board has no inputs, or an output row and the board has no outputs.
					if (isInput && entry.inputs <= 0 || !isInput && entry.outputs <= 0)
						continue;
				}
				entries.Add(entry);
			}

			// Builds a new array with one more blank address and replaces the map entry.
			// reloadCallback then rebuilds the UI, because the existing rows still refer to the
			// old array.
			EventHandler addAddress = (sender, e) =>
			{
				HardwareAddress[] array = new HardwareAddress[currentAddresses.Length + 1];
				Array.Copy(currentAddresses, array, currentAddresses.Length);
				array[array.Length - 1] = new HardwareAddress(null, "", 0, null, null, PackageAttribute.parentVersion);
				configuration.keywordsMap[name] = array;
				reloadCallback.Invoke();
			};

			EventHandler removeAddress = (sender, e) =>
			{
				Button control = ((Button)sender);
				int i2 = 0;
				HardwareAddress[] current2 = new HardwareAddress[currentAddresses.Length - 1];
				for (int j = 0; j < currentAddresses.Length; j++)
				{
					if (j != ((int)control.Tag))
					{
						current2[i2++] = currentAddresses[j];
					}
				}
				configuration.keywordsMap[name] = current2;
				reloadCallback.Invoke();
			};

			foreach (HardwareAddress current in currentAddresses)
			{
				Control[] controls = addHardwareControls(current, isInput, entries, type);

				ComboBox boardBox = (ComboBox)controls[0];
				ComboBox portBox = (ComboBox)controls[1];
				Control stateDropDown = controls[2];
				Control labelBox = controls[3];


				// The port list and port text box share x=520 because only one of them is visible
				// at a time. The modifier box sits at x=790.
				boardBox.Location = new Point(290, subGaugeY * configLineHeight);
				portBox.Location = stateDropDown.Location = new Point(520, subGaugeY * configLineHeight);
				labelBox.Location = new Point(790, subGaugeY * configLineHeight);

				// Detect applies the last detected switch or analog address to this line. It does
				// nothing until an input of that kind has been seen.
				if (type == IOElementType.SWITCH ||
					type == IOElementType.ANALOG ) {
					Button buttonDetect = new Button();
					buttonDetect.Text = "Detect";
					buttonDetect.Location = new Point(240, 0);
					buttonDetect.Width = 30;
					buttonDetect.AutoSize = false;
					buttonDetect.Click += (sender, e) =>
					{
						HardwareAddress hwa = type == IOElementType.SWITCH ? lastInput : lastAnalogInput;
						if (hwa != null)
						{
							selectAddress(boardBox, portBox, hwa);
						}
					};
					group.Controls.Add(buttonDetect);
				}

				// Edit opens the indicator dialog and applies the address it returns, if any.
				if (type == IOElementType.INDICATOR)
				{
					Button buttonDetect = new Button();
					buttonDetect.Text = "Edit";
					buttonDetect.Location = new Point(200, subGaugeY * configLineHeight);
					buttonDetect.Width = 30;
					buttonDetect.Click += (sender, e) =>
					{
						HardwareAddress hwa = findIndicator(name);
						if (hwa != null)
						{
							selectAddress(boardBox, portBox, hwa);
						}
					};
					group.Controls.Add(buttonDetect);
				}

				// The first line carries the title and, for types that allow several addresses, a
				// "+" button. Each later line gets an "x" button tagged with its line index for
				// removeAddress.
				if (subGaugeY == 0)
				{
					if (allowsMultiple)
					{ 
						Button addButton = new Button();
						addButton.Text = "+";
						addButton.Location = new Point(240, 0);
						addButton.Width = 30;
						addButton.Click += addAddress;
						group.Controls.Add(addButton);
					}
					group.Controls.Add(title);
				}
				else
				{
					Button removeButton = new Button();
					removeButton.Text = "x";
					removeButton.Location = new Point(240, subGaugeY * configLineHeight);
					removeButton.Width = 30;
					removeButton.Tag = subGaugeY;
					removeButton.Click += removeAddress;
					group.Controls.Add(removeButton);
				}

				group.Controls.AddRange(new Control[] { boardBox, portBox, stateDropDown, labelBox });
				y++;
				subGaugeY++;
			}

			// Height is the number of address lines times the line height.
			group.Size = new Size(850, configLineHeight * subGaugeY);
			group.AutoSize = false;
			container.Controls.Add(group);
		}

		/// <summary>
		/// Selecting the board fires the board handler, which refills portBox for dropdown boards.
		/// The port is then matched by number, and the method returns on the first match. If no
		/// port matches, the board change remains and the port keeps the handler's default
		/// selection.
		/// </summary>
		private void selectAddress(ComboBox boardBox, ComboBox portBox, HardwareAddress current)
		{
			//set the board
			for (int i = 0; i < boardBox.Items.Count; i++)
			{
				var hdwareConfig = boardBox.Items[i] as HardwareEntry;
				if (hdwareConfig == null)
					continue;
				if (current.family == hdwareConfig.family && current.serial == hdwareConfig.serialID)
				{
					boardBox.SelectedIndex = i;
					//fix the port number
					for (int j = 0; j < portBox.Items.Count; j++)
					{
						var port = portBox.Items[j] as PortOption;
						if (port == null)
							continue;
						if (port.port == current.port)
						{
							portBox.SelectedIndex = j;
							return;
						}
					}

				}
			}
		}

		/// <summary>
		/// Returns null when the dialog reports an error on creation or is closed without OK.
		/// </summary>
		private HardwareAddress findIndicator(string dialogTitle)
		{
			var c = new IndicatorFindDialog(dialogTitle);
			if (c.hasError)
				return null;
			if (c.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				return c.output;
			}
			return null;
		}

		/// <summary>
		/// Written to run off the UI thread: every control change is marshalled with Invoke, and
		/// disposal is checked before and between elements. Elements are filtered by tab and
		/// visibility and ordered by name. Each non-FMC, non-ISFD identifier row gets a callback
		/// that rebuilds this whole tab.
		/// </summary>
		private void buildConfigTab(ConfigTabEnum tab)
		{
			
			if (this.Disposing || this.IsDisposed)
			   return;

			try
			{
				if (tab == ConfigTabEnum.KEYWORDS)
				{
					if (!TemplateProvider.keywordsCount.isEnabled)
						return;
				}


				this.Invoke(new MethodInvoker(configContainers[tab].Controls.Clear));


				int y = 0;
				// FMC and ISFD content starts 20 pixels down.
				if (tab == ConfigTabEnum.FMC || tab == ConfigTabEnum.ISFD)
				{
					y = 20;
				}
				foreach (IOElement currentGauge in CyvoTor.IOElement.getIOElements().Where(x => x.configTabPage() == tab && x.showInConfigScreen()).OrderBy(c => c.getName()))
				{
					if (this.Disposing || this.IsDisposed)
						return;

					switch (tab)
					{
						case ConfigTabEnum.FMC:
							this.Invoke(new MethodInvoker(() =>
							{
								portBuilder((Gauge)currentGauge, configContainers[tab], ref y);
							}));
							break;
						case ConfigTabEnum.ISFD:
							this.Invoke(new MethodInvoker(() =>
							{
								FormatContext(MethodStream.DisableDisk(currentGauge), configContainers[tab], ref y);
							}));
							break;
						default:
							foreach (string identifier in currentGauge.getIdentifiers())
							{
								this.Invoke(new MethodInvoker(() =>
								{
									portBuilderHelper(currentGauge, identifier, configContainers[tab], currentGauge.getType(), () => buildConfigTab(tab), true, ref y);
								}));
							}
							break;
					}
				}
			} catch(ObjectDisposedException)
			{
				// was aborted before finishing
			}
		}

		/// <summary>
		/// Shows the wait cursor, builds every tab in enum order, then restores the cursor. Any
		/// exception is discarded.
		/// </summary>
		private void buildAllConfigTabs()
		{
			try
			{
				this.Invoke(new MethodInvoker(showWaitCursor));

				foreach (CyvoTor.ConfigTabEnum tab in Enum.GetValues(typeof(ConfigTabEnum))) {
					buildConfigTab(tab );
				}

				//set the normal cursor
				this.Invoke(new MethodInvoker(showDefaultCursor));
			}
			catch {}
		}

		/// <summary>
		/// A release (state 0) within 10 ms of a press is reported as that press, using the stored
		/// address. Example: press at t, then release at t+4 ms, gives a label showing the pressed
		/// address with state 1. A release after 15 ms shows state 0. Device and port names come
		/// from the Hal when the board is known, and otherwise fall back to the raw serial and port
		/// number.
		/// </summary>
		private void onInput(HardwareAddress address, int state)
		{
			DateTime now = DateTime.Now;
			lastInput = address;
			if (now.Subtract(prevActiveInputTime).TotalMilliseconds <= 10 && state == 0)
			{
				lastInput = prevActiveInput;
				state = 1;
			}
			else if (state != 0)
			{
				prevActiveInput = lastInput;
				prevActiveInputTime = now;
			}

			HardwareEntry entry = Hal.instance.getHardwareEntries(address.family).Where(x => x.serialID == address.serial).FirstOrDefault();
			PortOption port = ContextScope.parentVersion;
			if (entry != null)
			{
				port = Hal.instance.getPortOptions(entry, true, IOElementType.SWITCH).Where(x => x.port == address.port).FirstOrDefault();
			}
			string device = entry == null ? lastInput.serial : entry.type + NetworkConverter.AttachTemplate(18555) + entry.serialID;
			string portName = port == null ? lastInput.port.ToString() : port.name;

			// Labels without a window handle are skipped. Off the UI thread, the update is queued
			// with BeginInvoke, and the delegate reads the lastInput field when it runs.
			foreach (Label label in autoConfigLabels)
			{
				if (label.IsHandleCreated)
				{
					MethodInvoker update = () =>
					{
						label.Text = string.Concat(lastInput.family, NetworkConverter.AttachTemplate(7751), device, NetworkConverter.AttachTemplate(18944), portName, NetworkConverter.AttachTemplate(80681), state);
					};
					if (label.InvokeRequired)
						label.BeginInvoke(update);
					else
						update();
				}
			}
		}

		/// <summary>
		/// Tracks the lowest and highest values per axis. A bound resets to the current value when
		/// it is exceeded or more than 5 seconds old. Detection fires when the span exceeds 0.3
		/// within the window. Example: 0.1 then 0.5 gives a min of 0.1, a max of 0.5 and a span of
		/// 0.4, so it fires. If the maximum came first, parentAddress is reported when it is
		/// present. The entry is then removed so the next detection starts fresh.
		/// </summary>
		private void onAnalogInput(HardwareAddress address, HardwareAddress parentAddress, double value)
		{
			string key = address.family + address.serial + address.port;
			if (!axisAutoconfigData.ContainsKey(key))
				axisAutoconfigData[key] = new VectorTree();
			VectorTree data = axisAutoconfigData[key];

			if (!data.valueMin.HasValue || data.valueMin > value || DateTime.Now.Subtract(data.timeMin).TotalSeconds > 5)
			{
				data.valueMin = value;
				data.timeMin = DateTime.Now;
			}

			if (!data.valueMax.HasValue || data.valueMax < value || DateTime.Now.Subtract(data.timeMax).TotalSeconds > 5)
			{
				data.valueMax = value;
				data.timeMax = DateTime.Now;
			}

			if (data.timeMin.Subtract(data.timeMax).TotalSeconds < 5 && Math.Abs(data.valueMin.Value - data.valueMax.Value) > 0.3)
			{
				bool maxFirst = data.timeMax.CompareTo(data.timeMin) < 0;
				showAnalogInput(maxFirst && parentAddress != null ? parentAddress : address);
				axisAutoconfigData.Remove(key);
			}
		}

		/// <summary>
		/// Re-enters itself on the UI thread through the first label. It stores a new
		/// HardwareAddress built from address, which the Detect buttons use, then shows it on every
		/// label that has a handle.
		/// </summary>
		private void showAnalogInput(HardwareAddress address)
		{
			if (autoConfigLabels[0].InvokeRequired)
			{
				autoConfigLabels[0].BeginInvoke(new MethodInvoker(() => showAnalogInput(address)));
				return;
			}

			lastAnalogInput = new HardwareAddress(address);
			HardwareEntry entry = Hal.instance.getHardwareEntries(address.family).Where(x => x.serialID == address.serial).FirstOrDefault();
			PortOption port = ContextScope.parentVersion;
			if (entry != null)
			{
				port = Hal.instance.getPortOptions(entry, true, IOElementType.ANALOG).Where(x => x.port == address.port).FirstOrDefault();
			}
			string device = entry == null ? lastAnalogInput.serial : entry.type + NetworkConverter.AttachTemplate(18555) + entry.serialID;
			string portName = port == null ? lastAnalogInput.port.ToString() : port.name;

			foreach (Label label in autoConfigLabels)
			{
				if (label.IsHandleCreated)
				{
					label.Text = lastAnalogInput.family + NetworkConverter.AttachTemplate(7751) + device + NetworkConverter.AttachTemplate(18944) + portName + NetworkConverter.AttachTemplate(18947);
				}
			}
		}

		/// <summary>
		/// Builds a group box prompting for a position. The second label joins autoConfigLabels, so
		/// detected inputs are also shown inside it.
		/// </summary>
		private Control showGauge(string text, bool first)
		{
			var box = new GroupBox() { Text = "Control", Dock = DockStyle.Fill };

			Label caption = new Label();
			caption.AutoSize = true;
			caption.Location = new Point(15, 15);
			caption.Text = "The gauge has not yet been configured.";

			Label identification = new Label();
			identification.AutoSize = true;
			identification.Location = new Point(15, 30);
			identification.Text = "Move your cam pointer to the position:  " + text + NetworkConverter.AttachTemplate(18947);

			box.Controls.Add(caption);
			box.Controls.Add(identification);

			autoConfigLabels.Add(identification);
			return box;
		}

		/// <summary>
		/// Registers every hardware entry, then adds a label and two 0..100 trackbars per indicator
		/// colour to ledContainer, filling its three columns. Each trackbar's Tag holds its colour.
		/// ValueChanged tests the brightness live, and LostFocus refreshes all hardware. Stored
		/// values outside 0..100 would throw.
		/// </summary>
		private void Activity_Load(object sender, EventArgs e)
		{
			trackbars = new Dictionary<IndicatorColor, TrackBar[]>();

			foreach (var entry in CyvoTor.Hal.instance.getHardwareEntries())
				entry.register();



			this.SuspendLayout();
			foreach (BeldaLor.IndicatorColor color in Enum.GetValues(typeof(BeldaLor.IndicatorColor)))
			{
				Label groupLabel = new Label();
				groupLabel.Text = Enum.GetName(typeof(BeldaLor.IndicatorColor), color);
				TrackBar trackbar = new TrackBar();
				TrackBar trackbar2 = new TrackBar();

				trackbar.Minimum = 0;
				trackbar.Maximum = 100;
				trackbar.Value = configuration.propStoreLength[color][0];
				trackbar.AutoSize = true;
				trackbar.Width = 250;
				trackbar.Tag = color;
				trackbar.LostFocus += delegate(object sender1, EventArgs e1)
				{
					CyvoTor.IOElement.refreshAllHardware();
				};
				trackbar.ValueChanged += delegate(object sender1, EventArgs e1) {
					CyvoTor.Indicator.testAllIntensity((IndicatorColor)((TrackBar)sender1).Tag, ((TrackBar)sender1).Value);
				};

				trackbar2.Minimum = 0;
				trackbar2.Maximum = 100;
				trackbar2.Width = 250;
				trackbar2.Tag = color;
				trackbar2.Value = configuration.propStoreLength[color][1];
				trackbar2.LostFocus += delegate(object sender1, EventArgs e1)
				{
					CyvoTor.IOElement.refreshAllHardware();
				};
				trackbar2.ValueChanged += delegate(object sender1, EventArgs e1) {
					CyvoTor.Indicator.testAllIntensity((IndicatorColor)((TrackBar)sender1).Tag, ((TrackBar)sender1).Value);
				};

				ledContainer.Controls.Add(groupLabel);
				ledContainer.Controls.Add(trackbar);
				ledContainer.Controls.Add(trackbar2);

				trackbars[color] = new TrackBar[] { trackbar, trackbar2 };
			}

			buildCombinedConfig();

			// The beta-release checkbox is hidden when the version management server is disabled.
			if (!DiskSet.ZenreVioNewVersionManagementServerIsEnabled)
				cbMonitorBetaReleases.Visible = false;

			this.ResumeLayout(true);
		}

		/// <summary>
		/// Undoes the constructor's Hal subscriptions and empties the shared static list under its
		/// lock.
		/// </summary>
		private void Activity_FormClosing(object sender, FormClosingEventArgs e)
		{
			Hal.instance.inputEventHandler -= onInput;
			Hal.instance.analogInputEventHandler -= onAnalogInput;

			lock (trackbarInputList)
				trackbarInputList.Clear();
		}

		/// <summary>
		/// Clears the panel, then builds GAUGE elements with portBuilder, LEVER elements through
		/// FormatContext, and any other type as one helper row per identifier. The reload callback
		/// refills the element's whole domain, expanded, using the current search text.
		/// </summary>
		private void fillElementPanel(Control panel, IEnumerable<IOElement> gauges)
		{
			panel.Controls.Clear();
			int y = 0;
			foreach(IOElement currentGauge in gauges )
			{
				var type = currentGauge.getType();
				switch (type)
				{
					case IOElementType.GAUGE:
						portBuilder(((Gauge)currentGauge), panel, ref y);
						break;
					case IOElementType.LEVER:
						FormatContext(MethodStream.DisableDisk(currentGauge), panel, ref y);
						break;
					default:
						foreach (string identifier in currentGauge.getIdentifiers())
						{
							portBuilderHelper(currentGauge, identifier, panel, currentGauge.getType(), () => fillDomain(currentGauge.domain, filterByName(), true), true, ref y);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Adds one collapsible row per element type that has at least one element, titled for
		/// example "SWITCH: 3 elements". Its panel is filled in VisibleChanged, so rows are built
		/// only when expanded and are rebuilt each time they are shown.
		/// </summary>
		private void addTypeGroups(TableLayoutPanel panel, IEnumerable<IOElement> gauges, bool expanded)
		{
			var f = new Font(FontFamily.GenericSansSerif, 10);
			foreach (IOElementType type in Enum.GetValues(typeof(IOElementType)))
			{
				Panel pan = new Panel();
				var list = gauges.Where(c => c.getType() == type).ToArray();
				int sensorCount = list.Count();
				if (sensorCount == 0)
					continue;

				pan.Dock = DockStyle.Fill;
				pan.AutoSize = true;
				pan.BackColor = Color.White;
				pan.Margin = new Padding(30, 0, 0, 0);
				pan.Padding = Padding.Empty;
				pan.VisibleChanged += (sender, e) =>
				{
					Control c = (Control)sender;
					if ( c.Visible )
						fillElementPanel(c, list);
				};
				addCollapsibleRow(panel, type.ToString() + ": " + sensorCount + " elements", pan, f);
				if (expanded)
					setExpanded(panel, pan, true);
			}

		}

		/// <summary>
		/// Relies on addCollapsibleRow adding the toggle, title and panel one after another, so the
		/// toggle label sits two positions before the panel. Changing Visible also triggers the
		/// lazy fill in addTypeGroups.
		/// </summary>
		void setExpanded(TableLayoutPanel panel, Control childPanel, bool toggle)
		{
			int row = panel.Controls.GetChildIndex(childPanel, false);
			panel.SuspendLayout();
			childPanel.Visible = toggle;
			((Label)panel.Controls[row - 2]).Text = toggle ? NetworkConverter.AttachTemplate(80812) : "+";
			panel.ResumeLayout();
		}

		/// <summary>
		/// Adds three consecutive controls: a "+" toggle whose Tag holds the panel, a title, and
		/// the panel itself, hidden and spanning both columns. Returns the title label so callers
		/// can rewrite its text.
		/// </summary>
		Label addCollapsibleRow(TableLayoutPanel wrap, string title, Control panel, Font font = null)
		{
			panel.Visible = false;

			Label toggle = new Label();
			toggle.Text = "+";
			toggle.AutoSize = false;
			toggle.Tag = panel;
			toggle.Padding = new Padding(0, 3, 0, 0);
			toggle.Click += headerEvent;
			wrap.Controls.Add(toggle);

			Label titleLabel = new Label();
			titleLabel.Text = title;
			titleLabel.AutoSize = true;
			titleLabel.Padding = new Padding(0, 1, 0, 0);
			if (font != null)
				titleLabel.Font = font;

			wrap.Controls.Add(titleLabel);

			wrap.Controls.Add(panel);
			wrap.SetColumnSpan(panel, 2);

			return titleLabel;
		}

		/// <summary>
		/// Creates one collapsible row per Domain, each with its own nested table, and caches the
		/// table and title label by domain. mainLayout becomes the first control of Panel2, which
		/// fillDomain reads back as Controls[0]. The initial fill leaves every domain collapsed.
		/// </summary>
		private void buildCombinedConfig()
		{
			TableLayoutPanel mainLayout = new TableLayoutPanel();
			mainLayout.AutoSize = true;
			mainLayout.AutoScroll = true;
			mainLayout.Dock = DockStyle.Fill;
			mainLayout.ColumnCount = 2;
			mainLayout.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
			mainLayout.Padding = Padding.Empty;
			mainLayout.BackColor = Color.FromArgb(220, 220, 220);

			var groupFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);

			foreach( Domain d in Domain.getAll() )
			{
				var elementLayout = new TableLayoutPanel();
				elementLayout.Margin = new Padding(30, 0, 0, 0);
				elementLayout.ColumnCount = 2;
				elementLayout.AutoSize = true;
				elementLayout.Dock = DockStyle.Fill;
				elementLayout.Padding = Padding.Empty;
				elementLayout.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
				int columnIndex = elementLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));
				elementLayout.BackColor = Color.FromArgb(230, 230, 230);
				domainLabels[d] = addCollapsibleRow( mainLayout, d.ToString(), elementLayout, groupFont);

				domainCache[d] = elementLayout;
			}

			int scrollbarColumnIndex = mainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));

			splitContainer1.Panel2.Controls.Add(mainLayout);
			fillDomains(CyvoTor.IOElement.getIOElements(), false);
		}

		Dictionary<Domain, TableLayoutPanel> domainCache = new Dictionary<Domain, TableLayoutPanel>();
		Dictionary<Domain, Label> domainLabels = new Dictionary<Domain, Label>();
		/// <summary>
		/// Clears the domain's cached table, rewrites its count label, and rebuilds its type
		/// groups. The domain is expanded only when asked and when it has at least one element.
		/// </summary>
		void fillDomain(Domain domain, IEnumerable<CyvoTor.IOElement> gauges, bool expand)
		{
			TableLayoutPanel mainLayout = ((TableLayoutPanel)splitContainer1.Panel2.Controls[0]);
			mainLayout.SuspendLayout();
			var panel = domainCache[domain];
			
			panel.Controls.Clear();

			var domainGauges = gauges.Where(c => c.domain == domain).ToArray();
			int sensorCount = domainGauges.Count();

			domainLabels[domain].Text = domain.ToString() + ": " + sensorCount + " elements";

			addTypeGroups(panel, domainGauges, expand);

			setExpanded(mainLayout, panel, expand && sensorCount > 0 );
			mainLayout.ResumeLayout();
		}
		
		void fillDomains(IEnumerable<CyvoTor.IOElement> gauges, bool expand)
		{
			foreach( Domain d in Domain.getAll() )
			{
				fillDomain(d, gauges, expand);
			}
		}

		/// <summary>
		/// Case-insensitive substring match on names. A non-empty term also excludes elements with
		/// disableConfig or virtualItem set. Empty text returns every element unfiltered.
		/// </summary>
		IEnumerable<IOElement> filterByName()
		{
			string terms = textBox1.Text;
			bool filter = terms != null && terms.Length > 0;
			var gauges = CyvoTor.IOElement.getIOElements();
			if (filter)
			{
				terms = terms.ToLower();
				gauges = gauges.Where(c => c.getName().ToLower().Contains(terms)).Where(x => !x.disableConfig && !x.virtualItem);
			}
			return gauges;
		}

		/// <summary>
		/// Domains open automatically only when a search term is given.
		/// </summary>
		void applyFilter(string termsParam)
		{
			bool filter = termsParam != null && termsParam.Length > 0;
			fillDomains(filterByName(), filter);
		}

		/// <summary>
		/// Each key restarts the 1000 ms timer, so the filter runs one second after the last
		/// keystroke.
		/// </summary>
		private void textBox1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			searchTimer.Interval = 1000;
			searchTimer.Stop();
			searchTimer.Start();
		}

		/// <summary>
		/// Stopped first so each pause in typing produces one filter pass.
		/// </summary>
		private void searchTimer_Tick(object sender, EventArgs e)
		{
			searchTimer.Stop();
			applyFilter(textBox1.Text);
		}

		/// <summary>
		/// Clears the box, cancels any pending filter, and shows every element collapsed.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			textBox1.Text = "";
			searchTimer.Stop();
			applyFilter("");
		}

		protected override void Dispose(bool disposing)
	   {
		   if (disposing)
		   {
			   if (components != null) { components.Dispose(); }
		   }
		   base.Dispose(disposing);
	   }

		/// <summary>
		/// Designer layout. In the margin controls' Minimum, the fourth int -2147483648 sets
		/// decimal's sign bit, making the minimum -1000.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Activity));
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.mainTab = new System.Windows.Forms.TabPage();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.gaugeSmoothing = new System.Windows.Forms.TrackBar();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.negativeRadioFreq = new System.Windows.Forms.CheckBox();
			this.debugMode = new System.Windows.Forms.CheckBox();
			this.simulator = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.situation = new System.Windows.Forms.ComboBox();
			this.startMinimized = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ledContainer = new System.Windows.Forms.TableLayoutPanel();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.printMarginTop = new System.Windows.Forms.NumericUpDown();
			this.printMarginLeft = new System.Windows.Forms.NumericUpDown();
			this.acarsHost = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tailNumber = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.acarsProfile = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cbMonitorBetaReleases = new System.Windows.Forms.CheckBox();
			this.chkAutoRestart = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.updates = new System.Windows.Forms.ComboBox();
			this.logging = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.quickstart = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.autoFailuresPerDay = new System.Windows.Forms.TextBox();
			this.webserverPort = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.driversTab = new System.Windows.Forms.TabPage();
			this.driverTable = new System.Windows.Forms.TableLayoutPanel();
			this.combinedConfig = new System.Windows.Forms.TabPage();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.button1 = new System.Windows.Forms.Button();
			this.inputLabel = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.tabControl.SuspendLayout();
			this.mainTab.SuspendLayout();
			this.groupBox6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gaugeSmoothing)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.ledContainer.SuspendLayout();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.printMarginTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.printMarginLeft)).BeginInit();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.driversTab.SuspendLayout();
			this.combinedConfig.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(789, 624);
			this.okButton.Name = NetworkConverter.AttachTemplate(6940);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 0;
			this.okButton.Text = NetworkConverter.AttachTemplate(6957);
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.CausesValidation = false;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(870, 624);
			this.cancelButton.Name = NetworkConverter.AttachTemplate(6915);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = NetworkConverter.AttachTemplate(685);
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.mainTab);
			this.tabControl.Controls.Add(this.driversTab);
			this.tabControl.Controls.Add(this.combinedConfig);
			this.tabControl.Location = new System.Drawing.Point(7, 12);
			this.tabControl.Name = NetworkConverter.AttachTemplate(80820);
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(938, 594);
			this.tabControl.TabIndex = 2;
			// 
			// mainTab
			// 
			this.mainTab.Controls.Add(this.groupBox6);
			this.mainTab.Controls.Add(this.groupBox4);
			this.mainTab.Controls.Add(this.groupBox2);
			this.mainTab.Controls.Add(this.groupBox5);
			this.mainTab.Controls.Add(this.groupBox3);
			this.mainTab.Controls.Add(this.groupBox1);
			this.mainTab.Location = new System.Drawing.Point(4, 25);
			this.mainTab.Name = NetworkConverter.AttachTemplate(80841);
			this.mainTab.Size = new System.Drawing.Size(930, 565);
			this.mainTab.TabIndex = 2;
			this.mainTab.Text = NetworkConverter.AttachTemplate(80856);
			this.mainTab.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label15);
			this.groupBox6.Controls.Add(this.label14);
			this.groupBox6.Controls.Add(this.label13);
			this.groupBox6.Controls.Add(this.gaugeSmoothing);
			this.groupBox6.Location = new System.Drawing.Point(18, 182);
			this.groupBox6.Name = NetworkConverter.AttachTemplate(80865);
			this.groupBox6.Size = new System.Drawing.Size(633, 100);
			this.groupBox6.TabIndex = 10;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = NetworkConverter.AttachTemplate(80884);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(267, 67);
			this.label15.Name = NetworkConverter.AttachTemplate(53170);
			this.label15.Size = new System.Drawing.Size(45, 17);
			this.label15.TabIndex = 3;
			this.label15.Text = NetworkConverter.AttachTemplate(80915);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(583, 67);
			this.label14.Name = NetworkConverter.AttachTemplate(52533);
			this.label14.Size = new System.Drawing.Size(53, 17);
			this.label14.TabIndex = 2;
			this.label14.Text = NetworkConverter.AttachTemplate(80926);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(15, 67);
			this.label13.Name = NetworkConverter.AttachTemplate(52491);
			this.label13.Size = new System.Drawing.Size(45, 17);
			this.label13.TabIndex = 1;
			this.label13.Text = NetworkConverter.AttachTemplate(80939);
			// 
			// gaugeSmoothing
			// 
			this.gaugeSmoothing.Location = new System.Drawing.Point(6, 19);
			this.gaugeSmoothing.Maximum = 100;
			this.gaugeSmoothing.Minimum = 10;
			this.gaugeSmoothing.Name = NetworkConverter.AttachTemplate(80950);
			this.gaugeSmoothing.Size = new System.Drawing.Size(618, 56);
			this.gaugeSmoothing.TabIndex = 0;
			this.gaugeSmoothing.Value = 10;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.negativeRadioFreq);
			this.groupBox4.Controls.Add(this.debugMode);
			this.groupBox4.Controls.Add(this.simulator);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Controls.Add(this.label11);
			this.groupBox4.Controls.Add(this.situation);
			this.groupBox4.Controls.Add(this.startMinimized);
			this.groupBox4.Location = new System.Drawing.Point(18, 13);
			this.groupBox4.Name = NetworkConverter.AttachTemplate(80979);
			this.groupBox4.Size = new System.Drawing.Size(215, 142);
			this.groupBox4.TabIndex = 9;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = NetworkConverter.AttachTemplate(32169);
			// 
			// negativeRadioFreq
			// 
			this.negativeRadioFreq.AutoSize = true;
			this.negativeRadioFreq.Location = new System.Drawing.Point(9, 119);
			this.negativeRadioFreq.Name = NetworkConverter.AttachTemplate(80998);
			this.negativeRadioFreq.Size = new System.Drawing.Size(281, 21);
			this.negativeRadioFreq.TabIndex = 6;
			this.negativeRadioFreq.Text = NetworkConverter.AttachTemplate(81033);
			this.negativeRadioFreq.UseVisualStyleBackColor = true;
			// 
			// debugMode
			// 
			this.debugMode.AutoSize = true;
			this.debugMode.Location = new System.Drawing.Point(9, 96);
			this.debugMode.Name = NetworkConverter.AttachTemplate(81116);
			this.debugMode.Size = new System.Drawing.Size(111, 21);
			this.debugMode.TabIndex = 5;
			this.debugMode.Text = NetworkConverter.AttachTemplate(81135);
			this.debugMode.UseVisualStyleBackColor = true;
			// 
			// simulator
			// 
			this.simulator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.simulator.FormattingEnabled = true;
			this.simulator.Location = new System.Drawing.Point(89, 16);
			this.simulator.Name = NetworkConverter.AttachTemplate(81156);
			this.simulator.Size = new System.Drawing.Size(121, 24);
			this.simulator.TabIndex = 4;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(6, 20);
			this.label12.Name = NetworkConverter.AttachTemplate(52788);
			this.label12.Size = new System.Drawing.Size(67, 17);
			this.label12.TabIndex = 3;
			this.label12.Text = NetworkConverter.AttachTemplate(81175);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 51);
			this.label11.Name = NetworkConverter.AttachTemplate(53249);
			this.label11.Size = new System.Drawing.Size(103, 17);
			this.label11.TabIndex = 2;
			this.label11.Text = NetworkConverter.AttachTemplate(81194);
			// 
			// situation
			// 
			this.situation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.situation.FormattingEnabled = true;
			this.situation.Location = new System.Drawing.Point(89, 46);
			this.situation.Name = NetworkConverter.AttachTemplate(81227);
			this.situation.Size = new System.Drawing.Size(121, 24);
			this.situation.TabIndex = 1;
			// 
			// startMinimized
			// 
			this.startMinimized.AutoSize = true;
			this.startMinimized.Location = new System.Drawing.Point(9, 74);
			this.startMinimized.Name = NetworkConverter.AttachTemplate(81246);
			this.startMinimized.Size = new System.Drawing.Size(126, 21);
			this.startMinimized.TabIndex = 0;
			this.startMinimized.Text = NetworkConverter.AttachTemplate(81275);
			this.startMinimized.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.AutoSize = true;
			this.groupBox2.Controls.Add(this.ledContainer);
			this.groupBox2.Location = new System.Drawing.Point(18, 286);
			this.groupBox2.Name = NetworkConverter.AttachTemplate(52979);
			this.groupBox2.Size = new System.Drawing.Size(633, 267);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = NetworkConverter.AttachTemplate(81306);
			// 
			// ledContainer
			// 
			this.ledContainer.AutoSize = true;
			this.ledContainer.ColumnCount = 3;
			this.ledContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.ledContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
			this.ledContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 277F));
			this.ledContainer.Controls.Add(this.label2, 1, 0);
			this.ledContainer.Controls.Add(this.label3, 2, 0);
			this.ledContainer.Controls.Add(this.label4, 0, 0);
			this.ledContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ledContainer.Location = new System.Drawing.Point(3, 18);
			this.ledContainer.Name = NetworkConverter.AttachTemplate(81337);
			this.ledContainer.RowCount = 2;
			this.ledContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.ledContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ledContainer.Size = new System.Drawing.Size(627, 246);
			this.ledContainer.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(103, 0);
			this.label2.Name = NetworkConverter.AttachTemplate(3171);
			this.label2.Size = new System.Drawing.Size(33, 17);
			this.label2.TabIndex = 0;
			this.label2.Text = NetworkConverter.AttachTemplate(81362);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(353, 0);
			this.label3.Name = NetworkConverter.AttachTemplate(2969);
			this.label3.Size = new System.Drawing.Size(37, 17);
			this.label3.TabIndex = 1;
			this.label3.Text = NetworkConverter.AttachTemplate(81369);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(3, 0);
			this.label4.Name = NetworkConverter.AttachTemplate(49023);
			this.label4.Size = new System.Drawing.Size(0, 17);
			this.label4.TabIndex = 2;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label19);
			this.groupBox5.Controls.Add(this.label18);
			this.groupBox5.Controls.Add(this.printMarginTop);
			this.groupBox5.Controls.Add(this.printMarginLeft);
			this.groupBox5.Controls.Add(this.acarsHost);
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Controls.Add(this.tailNumber);
			this.groupBox5.Controls.Add(this.label6);
			this.groupBox5.Controls.Add(this.label5);
			this.groupBox5.Controls.Add(this.acarsProfile);
			this.groupBox5.Location = new System.Drawing.Point(657, 13);
			this.groupBox5.Name = NetworkConverter.AttachTemplate(81378);
			this.groupBox5.Size = new System.Drawing.Size(227, 248);
			this.groupBox5.TabIndex = 7;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = NetworkConverter.AttachTemplate(17543);
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(7, 169);
			this.label19.Name = NetworkConverter.AttachTemplate(81397);
			this.label19.Size = new System.Drawing.Size(121, 17);
			this.label19.TabIndex = 9;
			this.label19.Text = NetworkConverter.AttachTemplate(81412);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(7, 134);
			this.label18.Name = NetworkConverter.AttachTemplate(81449);
			this.label18.Size = new System.Drawing.Size(120, 17);
			this.label18.TabIndex = 8;
			this.label18.Text = NetworkConverter.AttachTemplate(81464);
			// 
			// printMarginTop
			// 
			this.printMarginTop.Location = new System.Drawing.Point(121, 167);
			this.printMarginTop.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.printMarginTop.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.printMarginTop.Name = NetworkConverter.AttachTemplate(81503);
			this.printMarginTop.Size = new System.Drawing.Size(95, 22);
			this.printMarginTop.TabIndex = 7;
			// 
			// printMarginLeft
			// 
			this.printMarginLeft.Location = new System.Drawing.Point(121, 132);
			this.printMarginLeft.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.printMarginLeft.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.printMarginLeft.Name = NetworkConverter.AttachTemplate(81532);
			this.printMarginLeft.Size = new System.Drawing.Size(95, 22);
			this.printMarginLeft.TabIndex = 6;
			// 
			// acarsHost
			// 
			this.acarsHost.Location = new System.Drawing.Point(75, 90);
			this.acarsHost.Name = NetworkConverter.AttachTemplate(81563);
			this.acarsHost.Size = new System.Drawing.Size(141, 22);
			this.acarsHost.TabIndex = 5;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(7, 94);
			this.label8.Name = NetworkConverter.AttachTemplate(49145);
			this.label8.Size = new System.Drawing.Size(85, 17);
			this.label8.TabIndex = 4;
			this.label8.Text = NetworkConverter.AttachTemplate(81582);
			// 
			// tailNumber
			// 
			this.tailNumber.Location = new System.Drawing.Point(75, 61);
			this.tailNumber.Name = NetworkConverter.AttachTemplate(81603);
			this.tailNumber.Size = new System.Drawing.Size(141, 22);
			this.tailNumber.TabIndex = 3;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(6, 64);
			this.label6.Name = NetworkConverter.AttachTemplate(48961);
			this.label6.Size = new System.Drawing.Size(83, 17);
			this.label6.TabIndex = 2;
			this.label6.Text = NetworkConverter.AttachTemplate(81624);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 22);
			this.label5.Name = NetworkConverter.AttachTemplate(48992);
			this.label5.Size = new System.Drawing.Size(48, 17);
			this.label5.TabIndex = 1;
			this.label5.Text = NetworkConverter.AttachTemplate(81647);
			// 
			// acarsProfile
			// 
			this.acarsProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.acarsProfile.FormattingEnabled = true;
			this.acarsProfile.Location = new System.Drawing.Point(48, 19);
			this.acarsProfile.Name = NetworkConverter.AttachTemplate(81662);
			this.acarsProfile.Size = new System.Drawing.Size(168, 24);
			this.acarsProfile.TabIndex = 0;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cbMonitorBetaReleases);
			this.groupBox3.Controls.Add(this.chkAutoRestart);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.updates);
			this.groupBox3.Controls.Add(this.logging);
			this.groupBox3.Location = new System.Drawing.Point(450, 13);
			this.groupBox3.Name = NetworkConverter.AttachTemplate(81687);
			this.groupBox3.Size = new System.Drawing.Size(201, 163);
			this.groupBox3.TabIndex = 6;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = NetworkConverter.AttachTemplate(81706);
			// 
			// cbMonitorBetaReleases
			// 
			this.cbMonitorBetaReleases.AutoSize = true;
			this.cbMonitorBetaReleases.Location = new System.Drawing.Point(6, 139);
			this.cbMonitorBetaReleases.Name = NetworkConverter.AttachTemplate(81745);
			this.cbMonitorBetaReleases.Size = new System.Drawing.Size(167, 21);
			this.cbMonitorBetaReleases.TabIndex = 11;
			this.cbMonitorBetaReleases.Text = NetworkConverter.AttachTemplate(81788);
			this.cbMonitorBetaReleases.UseVisualStyleBackColor = true;
			// 
			// chkAutoRestart
			// 
			this.chkAutoRestart.AutoSize = true;
			this.chkAutoRestart.Location = new System.Drawing.Point(6, 118);
			this.chkAutoRestart.Margin = new System.Windows.Forms.Padding(2);
			this.chkAutoRestart.Name = NetworkConverter.AttachTemplate(81831);
			this.chkAutoRestart.Size = new System.Drawing.Size(109, 21);
			this.chkAutoRestart.TabIndex = 11;
			this.chkAutoRestart.Text = NetworkConverter.AttachTemplate(81860);
			this.chkAutoRestart.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(6, 73);
			this.label10.Name = NetworkConverter.AttachTemplate(53048);
			this.label10.Size = new System.Drawing.Size(61, 17);
			this.label10.TabIndex = 3;
			this.label10.Text = NetworkConverter.AttachTemplate(81885);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 19);
			this.label9.Name = NetworkConverter.AttachTemplate(52926);
			this.label9.Size = new System.Drawing.Size(59, 17);
			this.label9.TabIndex = 2;
			this.label9.Text = NetworkConverter.AttachTemplate(81900);
			// 
			// updates
			// 
			this.updates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.updates.FormattingEnabled = true;
			this.updates.Items.AddRange(new object[] {
            NetworkConverter.AttachTemplate(81915),
            NetworkConverter.AttachTemplate(81944),
            NetworkConverter.AttachTemplate(81983)});
			this.updates.Location = new System.Drawing.Point(6, 89);
			this.updates.Name = NetworkConverter.AttachTemplate(82018);
			this.updates.Size = new System.Drawing.Size(177, 24);
			this.updates.TabIndex = 1;
			// 
			// logging
			// 
			this.logging.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.logging.FormattingEnabled = true;
			this.logging.Items.AddRange(new object[] {
            NetworkConverter.AttachTemplate(19199),
            NetworkConverter.AttachTemplate(82033)});
			this.logging.Location = new System.Drawing.Point(6, 38);
			this.logging.Name = NetworkConverter.AttachTemplate(82048);
			this.logging.Size = new System.Drawing.Size(177, 24);
			this.logging.TabIndex = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.quickstart);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.autoFailuresPerDay);
			this.groupBox1.Controls.Add(this.webserverPort);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(239, 13);
			this.groupBox1.Name = NetworkConverter.AttachTemplate(3121);
			this.groupBox1.Size = new System.Drawing.Size(205, 142);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = NetworkConverter.AttachTemplate(82063);
			// 
			// quickstart
			// 
			this.quickstart.AutoSize = true;
			this.quickstart.Location = new System.Drawing.Point(5, 42);
			this.quickstart.Margin = new System.Windows.Forms.Padding(2);
			this.quickstart.Name = NetworkConverter.AttachTemplate(82082);
			this.quickstart.Size = new System.Drawing.Size(163, 21);
			this.quickstart.TabIndex = 5;
			this.quickstart.Text = NetworkConverter.AttachTemplate(82103);
			this.quickstart.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(6, 90);
			this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label7.Name = NetworkConverter.AttachTemplate(49110);
			this.label7.Size = new System.Drawing.Size(139, 17);
			this.label7.TabIndex = 4;
			this.label7.Text = NetworkConverter.AttachTemplate(82142);
			// 
			// autoFailuresPerDay
			// 
			this.autoFailuresPerDay.Location = new System.Drawing.Point(113, 87);
			this.autoFailuresPerDay.Margin = new System.Windows.Forms.Padding(2);
			this.autoFailuresPerDay.MaxLength = 15;
			this.autoFailuresPerDay.Name = NetworkConverter.AttachTemplate(82183);
			this.autoFailuresPerDay.Size = new System.Drawing.Size(69, 22);
			this.autoFailuresPerDay.TabIndex = 3;
			// 
			// webserverPort
			// 
			this.webserverPort.Location = new System.Drawing.Point(72, 17);
			this.webserverPort.Name = NetworkConverter.AttachTemplate(82220);
			this.webserverPort.Size = new System.Drawing.Size(90, 22);
			this.webserverPort.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 20);
			this.label1.Name = NetworkConverter.AttachTemplate(2817);
			this.label1.Size = new System.Drawing.Size(65, 17);
			this.label1.TabIndex = 1;
			this.label1.Text = NetworkConverter.AttachTemplate(82247);
			// 
			// driversTab
			// 
			this.driversTab.AutoScroll = true;
			this.driversTab.Controls.Add(this.driverTable);
			this.driversTab.Location = new System.Drawing.Point(4, 25);
			this.driversTab.Name = NetworkConverter.AttachTemplate(82264);
			this.driversTab.Padding = new System.Windows.Forms.Padding(3);
			this.driversTab.Size = new System.Drawing.Size(930, 565);
			this.driversTab.TabIndex = 3;
			this.driversTab.Text = NetworkConverter.AttachTemplate(82285);
			this.driversTab.UseVisualStyleBackColor = true;
			// 
			// driverTable
			// 
			this.driverTable.AutoSize = true;
			this.driverTable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
			this.driverTable.ColumnCount = 3;
			this.driverTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.driverTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.driverTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.driverTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.driverTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.driverTable.Location = new System.Drawing.Point(6, 6);
			this.driverTable.Name = NetworkConverter.AttachTemplate(82300);
			this.driverTable.RowCount = 1;
			this.driverTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.driverTable.Size = new System.Drawing.Size(918, 208);
			this.driverTable.TabIndex = 6;
			// 
			// combinedConfig
			// 
			this.combinedConfig.Controls.Add(this.splitContainer1);
			this.combinedConfig.Location = new System.Drawing.Point(4, 25);
			this.combinedConfig.Name = NetworkConverter.AttachTemplate(82323);
			this.combinedConfig.Padding = new System.Windows.Forms.Padding(3);
			this.combinedConfig.Size = new System.Drawing.Size(930, 565);
			this.combinedConfig.TabIndex = 4;
			this.combinedConfig.Text = NetworkConverter.AttachTemplate(82352);
			this.combinedConfig.UseVisualStyleBackColor = true;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(3, 3);
			this.splitContainer1.Name = NetworkConverter.AttachTemplate(82383);
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.button1);
			this.splitContainer1.Panel1.Controls.Add(this.inputLabel);
			this.splitContainer1.Panel1.Controls.Add(this.label17);
			this.splitContainer1.Panel1.Controls.Add(this.label16);
			this.splitContainer1.Panel1.Controls.Add(this.textBox1);
			this.splitContainer1.Size = new System.Drawing.Size(924, 559);
			this.splitContainer1.SplitterDistance = 60;
			this.splitContainer1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(516, 30);
			this.button1.Name = NetworkConverter.AttachTemplate(17295);
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 4;
			this.button1.Text = NetworkConverter.AttachTemplate(82414);
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// inputLabel
			// 
			this.inputLabel.AutoSize = true;
			this.inputLabel.Location = new System.Drawing.Point(74, 12);
			this.inputLabel.Name = NetworkConverter.AttachTemplate(82425);
			this.inputLabel.Size = new System.Drawing.Size(0, 17);
			this.inputLabel.TabIndex = 3;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(3, 12);
			this.label17.Name = NetworkConverter.AttachTemplate(53407);
			this.label17.Size = new System.Drawing.Size(82, 17);
			this.label17.TabIndex = 2;
			this.label17.Text = NetworkConverter.AttachTemplate(82446);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(3, 35);
			this.label16.Name = NetworkConverter.AttachTemplate(53314);
			this.label16.Size = new System.Drawing.Size(53, 17);
			this.label16.TabIndex = 1;
			this.label16.Text = NetworkConverter.AttachTemplate(82471);
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(74, 32);
			this.textBox1.Name = NetworkConverter.AttachTemplate(82484);
			this.textBox1.Size = new System.Drawing.Size(436, 22);
			this.textBox1.TabIndex = 0;
			this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
			// 
			// Activity
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(957, 659);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.tabControl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(NetworkConverter.AttachTemplate(17390))));
			this.Name = NetworkConverter.AttachTemplate(82501);
			this.Text = NetworkConverter.AttachTemplate(80249);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Activity_FormClosing);
			this.Load += new System.EventHandler(this.Activity_Load);
			this.tabControl.ResumeLayout(false);
			this.mainTab.ResumeLayout(false);
			this.mainTab.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gaugeSmoothing)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ledContainer.ResumeLayout(false);
			this.ledContainer.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.printMarginTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.printMarginLeft)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.driversTab.ResumeLayout(false);
			this.driversTab.PerformLayout();
			this.combinedConfig.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Called through Invoke from buildAllConfigTabs, so it runs on the UI thread.
		/// </summary>
		private void showWaitCursor()
		{
			this.Cursor = Cursors.WaitCursor;
		}

		private void showDefaultCursor()
		{
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The clicked toggle's Tag is its panel, and the panel's visibility is flipped within its
		/// parent table.
		/// </summary>
		void headerEvent(object obj, EventArgs evt)
		{
			var control = (Control)((Control)obj).Tag;
			setExpanded((TableLayoutPanel)control.Parent, control, !control.Visible);
		}
	}



}

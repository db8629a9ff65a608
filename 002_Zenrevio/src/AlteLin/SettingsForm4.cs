/*
 * Builds a settings dialog that loads option flags, device-number selections, EFIS page slot
 * assignments, a brightness level and a title into its controls, then wires change handlers. The
 * constructor fills each device combo box with 0 followed by the Number of every catalogued device
 * of one kind. It enables a combo box and its button only when more than one device of that kind
 * exists. It also creates seven page combo boxes at run time, laid over a stretched panel image.
 * Brightness changes go through a TrackContext that holds the caller's callback and this form, and
 * the finished form is published in the static Instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AlteLin
{
	public partial class SettingsForm4 : Form
	{
		/// <summary>
		/// Receives the new brightness level; the constructor's instance is kept in
		/// TrackContext.Callback rather than on the form.
		/// </summary>
		public delegate void BrightnessChangedHandler(int brightness);

		/// <summary>
		/// Holds the most recently constructed form and is assigned only as the last constructor
		/// step, so it stays null until a constructor has run to completion.
		/// </summary>
		public static SettingsForm4 Instance;

		private bool ignoreChanges;

		private ComboBox extraComboBox;

		/// <summary>
		/// Indexed [page][slot][field]; the constructor reads only page 0, where field 0 becomes a
		/// slot combo's Tag and field 1 its starting selected index. The caller's array is stored
		/// by reference.
		/// </summary>
		private int[][][] slotAssignments;

		private System.ComponentModel.IContainer components;

		private Button okButton;

		private Button cancelButton;

		public CheckBox FirstOptionBox;

		private Label label1;

		public TrackBar LevelTrackBar;

		private Label label2;

		private Button firstSetButton;

		private Label label3;

		private Label label4;

		private Button secondSetButton;

		private Label label5;

		private Button thirdSetButton;

		public ComboBox FirstSetBox;

		public ComboBox SecondSetBox;

		public ComboBox ThirdSetBox;

		public ComboBox FourthSetBox;

		private Label label6;

		private Label label7;

		public CheckBox SecondOptionBox;

		private Button fourthSetButton;

		private Button mainSetButton;

		public ComboBox MainSetBox;

		private Label infoLabel;

		public ComboBox SixthSetBox;

		private Label label8;

		private TabControl tabControl;

		private TabPage mainTabPage;

		private TabPage pedestalTabPage;

		private TabPage expansionTabPage;

		private TabPage expansionTabPage2;

		private Label label9;

		public ComboBox EighthSetBox;

		public CheckBox FourthOptionBox;

		private Label label10;

		public ComboBox SeventhSetBox;

		public CheckBox ThirdOptionBox;

		private TabPage efisTabPage;

		private PictureBox layoutPictureBox;

		private RadioButton firstRadioButton;

		private RadioButton secondRadioButton;

		private Button ninthSetButton;

		public ComboBox NinthSetBox;

		private Label label11;

		private TabPage mcpTabPage;

		private GroupBox groupBox1;

		private GroupBox groupBox2;

		public CheckBox FifthOptionBox;

		public ComboBox TenthSetBox;

		private Label label12;

		private TabPage generalTabPage;

		private Label label13;

		public TextBox TitleTextBox;

		private Button eleventhSetButton;

		public ComboBox EleventhSetBox;

		private Label label14;

		/// <summary>
		/// Expects options to have at least 5 entries, selections at least 15, and slots[0] at
		/// least 7 slots of at least 2 values each. A level outside LevelTrackBar's
		/// Minimum..Maximum makes TrackBar throw ArgumentOutOfRangeException.
		/// </summary>
		public SettingsForm4(bool[] options, int[] selections, int[][][] slots, int level, BrightnessChangedHandler brightnessChanged, string title)
		{
			// The context exists before the controls, but its handler is attached only after
			// LevelTrackBar.Value is set, so loading the initial level does not report a change.
			var context = new TrackContext();
			context.Callback = brightnessChanged;
			context.Owner = this;
			InitializeComponent();

			// Adds gain-setting controls to the MCP tab, passing the MCP entry label values as an
			// array.
			PlaybackSpeedControl.GainSetting
				.AddToPanel(
					mcpTabPage, 
					EthernetDevice.McpEntryLabels
						.Values.ToArray()
				);
			// Removing the pedestal tab keeps it out of view; setting its Enabled flag later does
			// not bring it back.
			tabControl.TabPages.Remove(pedestalTabPage);

			TitleTextBox.Text = title;
			slotAssignments = slots;
			// A new Bitmap is built from the resource image and stretched to fill the picture box.
			layoutPictureBox.BackgroundImage = new Bitmap(LocalizedResources.PanelImage);
			layoutPictureBox.BackgroundImageLayout = ImageLayout.Stretch;
			
			// Each combo box is 50 wide with a 13 gap, so the seven boxes start at x = 33, 96,
			// 159, 222, 285, 348 and 411, all at y = 270.
			var top = 270;
			var left = 33;
			var width = 50;
			var spacing = 13;
			var pageNames = EthernetDevice.EfisPageNames;

			for (int slot = 0; slot < 7; slot++)
			{
				var comboBox = new ComboBox();
				comboBox.Width = width;
				comboBox.Location = new Point(left, top);
				left += width + spacing;
				
				// Each box gets its own copy of the page names. Combo boxes bound to the same list
				// share one CurrencyManager in WinForms, so picking a page in one would change
				// them all.
				comboBox.DataSource = (string[])pageNames.Clone();
				comboBox.Tag = slotAssignments[0][slot][0];
				// The handler is attached before SelectedIndex is set, so OnSlotTextChanged
				// already fires for each slot during construction.
				comboBox.TextChanged += OnSlotTextChanged;
				
				efisTabPage.Controls.Add(comboBox);
				// Keeps the combo box drawn above the layout picture box on the same tab.
				comboBox.BringToFront();
				comboBox.SelectionStart = 0;
				comboBox.SelectedIndex = slotAssignments[0][slot][1];
			}

			// Every number list starts with 0, so 0 is always selectable even when no device of
			// that kind is catalogued.
			var efisNumbers = new List<int> { 0 };
			foreach (var device in IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsEfis737))
				efisNumbers.Add(device.Number);

			var comNumbers = new List<int> { 0 };
			foreach (var device in IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsCom))
				comNumbers.Add(device.Number);

			var navNumbers = new List<int> { 0 };
			foreach (var device in IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsNav))
				navNumbers.Add(device.Number);

			var adfNumbers = new List<int> { 0 };
			foreach (var device in IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsAdf))
				adfNumbers.Add(device.Number);

			var audioPanelNumbers = new List<int> { 0 };
			foreach (var device in IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsUsbAudioPanel))
				audioPanelNumbers.Add(device.Number);

			var hookedNumbers = new List<int> { 0 };
			foreach (var device in IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsHooked))
				hookedNumbers.Add(device.Number);

			var chronoNumbers = new List<int> { 0 };
			foreach (var device in IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsChrono))
				chronoNumbers.Add(device.Number);

			var expansionNumbers = new List<int> { 0 };
			foreach (var device in IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsUsbExpansion))
				expansionNumbers.Add(device.Number);

			var servoNumbers = new List<int> { 0 };
			foreach (var device in IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsUsbServos))
				servoNumbers.Add(device.Number);

			FirstOptionBox.Checked = options[0];
			SecondOptionBox.Checked = options[1];

			// Text is set after DataSource so the matching number becomes selected. Selections are
			// read at indices 0–6, 9, 11, 13 and 14 only.
			MainSetBox.DataSource = efisNumbers;
			MainSetBox.Text = selections[0].ToString();
			FirstSetBox.DataSource = comNumbers;
			FirstSetBox.Text = selections[1].ToString();
			SecondSetBox.DataSource = navNumbers;
			SecondSetBox.Text = selections[2].ToString();
			ThirdSetBox.DataSource = adfNumbers;
			ThirdSetBox.Text = selections[3].ToString();
			FourthSetBox.DataSource = audioPanelNumbers;
			FourthSetBox.Text = selections[4].ToString();
			// The servo box and the three expansion boxes get separate array copies. Without them
			// the expansion boxes would share one binding position and move together.
			SixthSetBox.DataSource = servoNumbers.ToArray().Clone();
			SixthSetBox.Text = selections[5].ToString();
			// Options map out of order here: index 2 to ThirdOptionBox, 4 to FifthOptionBox and 3
			// to FourthOptionBox.
			ThirdOptionBox.Checked = options[2];

			SeventhSetBox.DataSource = expansionNumbers.ToArray().Clone();
			SeventhSetBox.Text = selections[6].ToString();

			FifthOptionBox.Checked = options[4];

			TenthSetBox.DataSource = expansionNumbers.ToArray().Clone();
			TenthSetBox.Text = selections[9].ToString();

			FourthOptionBox.Checked = options[3];

			EighthSetBox.DataSource = expansionNumbers.ToArray().Clone();
			EighthSetBox.Text = selections[11].ToString();

			NinthSetBox.DataSource = hookedNumbers;
			NinthSetBox.Text = selections[13].ToString();

			EleventhSetBox.DataSource = chronoNumbers;
			EleventhSetBox.Text = selections[14].ToString();

			LevelTrackBar.Value = level;
			LevelTrackBar.ValueChanged += context.OnTrackValueChanged;

			// These counts only gate enabling. For example, two Com devices give comCount 2, which
			// enables FirstSetBox and its button; one Com device disables both.
			var efisCount = IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsEfis737Second).Count();
			var comCount = IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsComSecond).Count();
			var navCount = IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsNavSecond).Count();
			var adfCount = IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsAdfSecond).Count();
			var audioPanelCount = IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsUsbAudioPanelSecond).Count();
			var hookedCount = IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsHookedSecond).Count();
			var chronoCount = IocConnection.Equipment.Catalog.Values.Where(Predicates.Shared.IsChronoSecond).Count();
			(var hasPedestal, var hasExpansion) = (IocConnection.Equipment.Catalog.Values.Any(Predicates.Shared.IsUsbPedestal), IocConnection.Equipment.Catalog.Values.Any(Predicates.Shared.IsUsbExpansionSecond));

			MainSetBox.Enabled = mainSetButton.Enabled = efisCount > 1;
			FirstSetBox.Enabled = firstSetButton.Enabled = comCount > 1;
			SecondSetBox.Enabled = secondSetButton.Enabled = navCount > 1;
			ThirdSetBox.Enabled = thirdSetButton.Enabled = adfCount > 1;
			FourthSetBox.Enabled = fourthSetButton.Enabled = audioPanelCount > 1;
			NinthSetBox.Enabled = ninthSetButton.Enabled = hookedCount > 1;
			EleventhSetBox.Enabled = eleventhSetButton.Enabled = chronoCount > 1;
			// Enabled only when exactly one audio panel exists, the opposite of FourthSetBox,
			// which needs two or more.
			SecondOptionBox.Enabled = audioPanelCount == 1;


			pedestalTabPage.Enabled = hasPedestal;
			expansionTabPage.Enabled = hasExpansion;
			expansionTabPage2.Enabled = hasExpansion;
			// The EFIS tab needs at least one EFIS device, while choosing between the radio
			// buttons needs at least two.
			efisTabPage.Enabled = efisCount > 0;
			firstRadioButton.Enabled = secondRadioButton.Enabled = efisCount > 1;

			// The first three sets react to both a button click and a combo selection change. They
			// are subscribed after the combo boxes are loaded, so the initial Text assignments do
			// not invoke them.
			firstSetButton.Click += OnFirstSetChanged;
			FirstSetBox.SelectedValueChanged += OnFirstSetChanged;

			secondSetButton.Click += OnSecondSetChanged;
			SecondSetBox.SelectedValueChanged += OnSecondSetChanged;

			thirdSetButton.Click += OnThirdSetChanged;
			ThirdSetBox.SelectedValueChanged += OnThirdSetChanged;

			// These sets respond only to their button and not to a selection change.
			fourthSetButton.Click += OnFourthSetClick;
			mainSetButton.Click += OnMainSetClick;
			ninthSetButton.Click += OnNinthSetClick;
			eleventhSetButton.Click += OnEleventhSetClick;

			secondRadioButton.CheckedChanged += OnRadioChanged;
			firstRadioButton.CheckedChanged += OnRadioChanged;

			infoLabel.Text = "";
			// Assigned after all wiring, so code reading Instance sees a fully initialised form.
			Instance = this;
		}

		private sealed partial class TrackContext
		{
			/// <summary>
			/// Brightness callback supplied to the constructor, available to OnTrackValueChanged,
			/// which is subscribed to LevelTrackBar.ValueChanged.
			/// </summary>
			public BrightnessChangedHandler Callback;
			public SettingsForm4 Owner;
		}

		private sealed partial class Predicates
		{
			/// <summary>
			/// A single shared instance whose instance methods are passed as method groups to Where
			/// and Any over the equipment catalog.
			/// </summary>
			public static readonly Predicates Shared = new Predicates();

			/// <summary>
			/// Each predicate matches one equipment entry by comparing its Kind with a single
			/// DeviceKind value.
			/// </summary>
			public bool IsEfis737(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.EFIS737;

			public bool IsCom(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.Com;

			public bool IsNav(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.NAV;

			public bool IsAdf(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.Adf;

			public bool IsUsbAudioPanel(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.USBAudioPanel;

			public bool IsChrono(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.CHRONO;

			public bool IsUsbExpansion(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.USBExpansion;

			public bool IsUsbServos(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.USBServos;

			/// <summary>
			/// Matches the same kind as IsEfis737. The constructor uses it to count EFIS devices
			/// for enabling rather than to list their numbers.
			/// </summary>
			public bool IsEfis737Second(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.EFIS737; 

			public bool IsComSecond(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.Com;

			public bool IsNavSecond(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.NAV;

			public bool IsAdfSecond(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.Adf; 

			public bool IsUsbAudioPanelSecond(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.USBAudioPanel;

			public bool IsChronoSecond(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.CHRONO;

			/// <summary>
			/// Used with Any to decide whether the pedestal tab page is enabled.
			/// </summary>
			public bool IsUsbPedestal(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.USBPedestal737;

			/// <summary>
			/// Matches the same kind as IsUsbExpansion. It is used with Any to enable both
			/// expansion tab pages.
			/// </summary>
			public bool IsUsbExpansionSecond(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.USBExpansion;

			public bool IsComThird(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.Com;

			public bool IsNavThird(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.NAV;

			public bool IsAdfThird(IocConnection.Equipment p) =>
				p.Kind == IocConnection.Equipment.DeviceKind.Adf;
		}
	}
}

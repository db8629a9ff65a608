/*
 * Builds a settings window whose check boxes, brightness slider and tabs are filled in from
 * constructor arguments and from shared static state. The constructor first lets
 * InitializeComponent create the controls, then fills them in, and only then subscribes to change
 * events. A tab is enabled only when at least one listener in UdpHardwareBridge.listeners passes
 * the matching filter, and those filters are cached in static fields. Four layout panels are
 * rebuilt with one label and check box row for each module option that belongs to that panel's
 * section.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class SettingsForm3 : Form
{
	private delegate void DisposeHook(SettingsForm3 form, bool disposing);

	private delegate void InitializeHook(SettingsForm3 form);

	public delegate void BrightnessChangedHandler(byte brightness);

	/// <summary>
	/// Holds the brightness callback and the owning form, so that the slider's ValueChanged
	/// subscription carries both. OnValueChanged passes them on to a delegate that Module1.Invoke
	/// returns for a numeric key.
	/// </summary>
	private sealed class TrackBarHandlers
	{
		public BrightnessChangedHandler brightnessHandler;

		public SettingsForm3 owner;

		private delegate void ValueChangedHook(TrackBarHandlers handlers, object sender, EventArgs e);

		internal void OnValueChanged(object sender, EventArgs e)
		{
			((ValueChangedHook)Module1.Invoke.Invoke(4891))(this, sender, e);
		}
	}

	[Serializable]
	private sealed class PredicateCache
	{
		/// <summary>
		/// Shared is the target of the cached filter delegates. Each filter field starts null, is
		/// set on first use by the constructor's ?? assignment, and is then reused by every later
		/// form.
		/// </summary>
		public static readonly PredicateCache Shared = new PredicateCache();

		public static Func<UdpHardwareBridge.UdpListener, bool> displayFilter;

		public static Func<UdpHardwareBridge.UdpListener, bool> audioFilter;

		public static Func<UdpHardwareBridge.UdpListener, bool> networkFilter;

		public static Func<UdpHardwareBridge.UdpListener, bool> storageFilter;

		public static Func<UdpHardwareBridge.UdpListener, bool> advancedFilter;

		private delegate bool DisplayMatchHook(PredicateCache cache, UdpHardwareBridge.UdpListener listener);

		private delegate bool AudioMatcher(PredicateCache cache, UdpHardwareBridge.UdpListener listener);

		private delegate bool NetworkMatcher(PredicateCache cache, UdpHardwareBridge.UdpListener listener);

		private delegate bool StorageMatcher(PredicateCache cache, UdpHardwareBridge.UdpListener listener);

		private delegate bool AdvancedMatcher(PredicateCache cache, UdpHardwareBridge.UdpListener listener);

		internal bool MatchesDisplay(UdpHardwareBridge.UdpListener listener)
		{
			return ((DisplayMatchHook)Module1.Invoke.Invoke(4892))(this, listener);
		}

		internal bool MatchesAudio(UdpHardwareBridge.UdpListener listener)
		{
			return ((AudioMatcher)Module1.Invoke.Invoke(4893))(this, listener);
		}

		internal bool MatchesNetwork(UdpHardwareBridge.UdpListener listener)
		{
			return ((NetworkMatcher)Module1.Invoke.Invoke(4894))(this, listener);
		}

		internal bool MatchesStorage(UdpHardwareBridge.UdpListener listener)
		{
			return ((StorageMatcher)Module1.Invoke.Invoke(4895))(this, listener);
		}

		internal bool MatchesAdvanced(UdpHardwareBridge.UdpListener listener)
		{
			return ((AdvancedMatcher)Module1.Invoke.Invoke(4896))(this, listener);
		}
	}

	private IContainer components;

	private Label infoLabel;

	private Button firstButton;

	private Button secondButton;

	public TrackBar brightnessTrack;

	private TabPage audioTab;

	private TabPage displayTab;

	public CheckBox firstOptionBox;

	public CheckBox secondOptionBox;

	private TabControl tabControl;

	private TabPage networkTab;

	private TabPage storageTab;

	private TabPage advancedTab;

	private TableLayoutPanel forwardOverheadPanel;

	private TableLayoutPanel aftOverheadPanel;

	private TableLayoutPanel pedestalPanel;

	private TableLayoutPanel mipPanel;

	public CheckBox thirdOptionBox;

	private TabPage sismoTab;

	public CheckBox fourthOptionBox;

	/// <summary>
	/// brightness must lie within brightnessTrack's Minimum..Maximum range, because TrackBar.Value
	/// throws ArgumentOutOfRangeException otherwise.
	/// </summary>
	public SettingsForm3(bool firstOption, bool secondOption, bool thirdOption, bool fourthOption, int brightness, BrightnessChangedHandler brightnessChanged)
	{
		TrackBarHandlers obj = new TrackBarHandlers();
		obj.brightnessHandler = brightnessChanged;
		obj.owner = this;
		// Must run before any line below, since the controls referenced from here on are created
		// inside it.
		InitializeComponent();
		PlaybackSpeedControl.GainSetting.AddToPanel(sismoTab, SismoSupport.PanelEntries.Values.ToArray());
		// The value is set before ValueChanged is subscribed, so the initial value never reaches
		// the brightness callback.
		brightnessTrack.Value = brightness;
		this.brightnessTrack.ValueChanged += obj.OnValueChanged;
		// Any returns false for an empty listener collection, so with no listeners the tab stays
		// disabled.
		this.displayTab.Enabled = UdpHardwareBridge.listeners.Values.Any(PredicateCache.displayFilter ?? (PredicateCache.displayFilter = PredicateCache.Shared.MatchesDisplay));
		this.firstOptionBox.Checked = firstOption;
		this.secondOptionBox.Checked = secondOption;
		this.thirdOptionBox.Checked = thirdOption;
		this.fourthOptionBox.Checked = fourthOption;
		this.audioTab.Enabled = UdpHardwareBridge.listeners.Values.Any(PredicateCache.audioFilter ?? (PredicateCache.audioFilter = PredicateCache.Shared.MatchesAudio));
		this.networkTab.Enabled = UdpHardwareBridge.listeners.Values.Any(PredicateCache.networkFilter ?? (PredicateCache.networkFilter = PredicateCache.Shared.MatchesNetwork));
		this.storageTab.Enabled = UdpHardwareBridge.listeners.Values.Any(PredicateCache.storageFilter ?? (PredicateCache.storageFilter = PredicateCache.Shared.MatchesStorage));
		this.advancedTab.Enabled = UdpHardwareBridge.listeners.Values.Any(PredicateCache.advancedFilter ?? (PredicateCache.advancedFilter = PredicateCache.Shared.MatchesAdvanced));
		Dictionary<TableLayoutPanel, UdpHardwareBridge.UdpListener.PanelSection> dictionary = new Dictionary<TableLayoutPanel, UdpHardwareBridge.UdpListener.PanelSection>();
		dictionary.Add(this.forwardOverheadPanel, UdpHardwareBridge.UdpListener.PanelSection.FWD_OVH);
		dictionary.Add(this.aftOverheadPanel, UdpHardwareBridge.UdpListener.PanelSection.AFT_OVH);
		dictionary.Add(this.pedestalPanel, UdpHardwareBridge.UdpListener.PanelSection.PEDESTAL);
		dictionary.Add(this.mipPanel, UdpHardwareBridge.UdpListener.PanelSection.MIP);
		foreach (KeyValuePair<TableLayoutPanel, UdpHardwareBridge.UdpListener.PanelSection> item in dictionary)
		{
			int num = 0;
			item.Key.SuspendLayout();
			// Clearing first makes row numbering start from 0 even if the panel already held
			// controls.
			item.Key.Controls.Clear();
			// num counts only the matching options and gives each one its row. For example, if
			// three options match FWD_OVH, they take rows 0, 1 and 2, with the label in column 0
			// and the check box in column 1.
			foreach (SismoSupport.ModuleOption item2 in SismoSupport.ModuleOption.Instances)
			{
				if (item2.descriptor == item.Value)
				{
					Label label = new Label();
					label.Text = item2.Title.ToString();
					label.AutoSize = true;
					label.TextAlign = ContentAlignment.MiddleLeft;
					label.Dock = DockStyle.Fill;
					item.Key.Controls.Add(label, 0, num);
					// Checked is synced before CheckedChanged is hooked, so the initial sync does
					// not fire OnCheckedChanged.
					item2.CheckBox.Checked = item2.IsEnabled;
					item2.CheckBox.CheckedChanged += item2.OnCheckedChanged;
					item.Key.Controls.Add(item2.CheckBox, 1, num);
					num++;
				}
			}
			// Pairs with SuspendLayout, so each panel lays out once after all its rows are added
			// rather than once per row.
			item.Key.ResumeLayout();
		}
	}

	/// <summary>
	/// Forwards the disposing flag to a delegate that Module1.Invoke returns for a numeric key.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		((DisposeHook)Module1.Invoke.Invoke(4889))(this, disposing);
	}

	/// <summary>
	/// Runs a delegate that Module1.Invoke returns for a numeric key. The constructor depends on it
	/// having created every control field before it sets them.
	/// </summary>
	private void InitializeComponent()
	{
		((InitializeHook)Module1.Invoke.Invoke(4890))(this);
	}
}

/*
 * Builds the application's main window and connects its services. The constructor reads an
 * optional flag from options.txt and loads the settings into the static Settings field, exiting
 * the process if that load fails. It then restores the window bounds and creates the flight data
 * client and the secondary monitor, hands both to Bridge, and subscribes RefreshWindows to their
 * status events and Notifier's. Two WinForms timers drive periodic work, and the slower one starts
 * only after initialization completes. The menu click handlers pass fixed indices to SetPage and
 * SetView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ObdeTro;

namespace FlightDataBridge
{
	public partial class MainForm : Form, IMessageFilter
	{
		internal McpPanelCallback Bridge;

		private System.Windows.Forms.Timer frameTimer;

		private System.Windows.Forms.Timer slowTimer;

		private DateTime startTime;

		private MapView mapView;

		private bool pendingRefresh;

		public static ControlPanel Settings;

		private FlightDataClient flightDataClient;

		private SecondaryMonitor secondaryMonitor;

		/// <summary>
		/// Allocated with two slots in the constructor.
		/// </summary>
		private Form[] panelForms;

		private Form openForm;

		private List<IToggleControl> toggleControls;

		internal bool UseCompactMode;

		private ToolStripMenuItem optionsMenuItem;

		/// <summary>
		/// Assigned in the constructor; IsFormOpen dereferences it, so it must not be read before a
		/// MainForm exists.
		/// </summary>
		private static MainForm instance;

		private InstrumentPanel[] instrumentPanels;

		private bool isInitialized;

		public IFlightControl Notifier;

		private FloatOutput floatOutput;

		private App.Naming.UpdateReceiver statusReporter;

		private PanelLink panelLink;

		private ToggleController toggleController;

		public SimPlatform CurrentMode;

		internal FlightModel viewState;

		internal SpeedbrakeController Controller;

		/// <summary>
		/// Readonly, so it is set only in the constructor from options.txt and otherwise stays
		/// false.
		/// </summary>
		private readonly bool forceTrimForPitch;

		private SimPlatform? lastMode;

		private bool isClosing;

		private bool isHidden;

		private System.ComponentModel.IContainer components;

		private ContextMenuStrip contextMenu;

		private ToolStripMenuItem menuItem1;

		private ToolStripMenuItem menuItem2;

		private ToolStripMenuItem menuItem3;

		private ToolStripMenuItem menuItem4;

		private ToolStripSeparator menuSeparator;

		private ToolStripMenuItem menuItem5;

		private ToolStripMenuItem menuItem6;

		private ToolStripMenuItem menuItem7;

		private ToolStripMenuItem menuItem8;

		private ToolStripMenuItem menuItem9;

		private ToolStripMenuItem menuItem10;

		private ToolStripMenuItem menuItem11;

		private ToolStripMenuItem menuItem12;

		private ToolStripMenuItem menuItem13;

		public static MainForm Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return instance;
			}
		}

		public bool HasViewState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return viewState != null;
			}
		}

		public bool ForceTrimForPitch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return forceTrimForPitch;
			}
		}

		internal static bool IsFormOpen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// True while a form is recorded in openForm on the single constructed instance.
				return instance.openForm != null;
			}
		}

		public SimPlatform? LastMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return lastMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				lastMode = value;
			}
		}

		internal static LogLineCallback LogLineSink = null;

		/// <summary>
		/// Fixed en-US provider for culture-independent formatting, such as a '.' decimal
		/// separator.
		/// </summary>
		public static IFormatProvider Culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");

		[DllImport("user32.dll")]
		private static extern IntPtr WindowFromPoint(Point pt);

		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

		public delegate void NotifyCallback();

		internal delegate void LogLineCallback(string line);

		public MainForm()
		{
			startTime = DateTime.Now;
			panelForms = new Form[2];
			toggleControls = new List<IToggleControl>();
			Controller = new SpeedbrakeController();
			instance = this;
			// Because the form implements IMessageFilter, registering here lets it see application
			// messages from startup onward.
			Application.AddMessageFilter(this);
			Notifier = new DispatchBridge();
			// The path is relative to the current working directory; if the file is missing or
			// unreadable, the flag keeps its default of false.
			if (System.IO.File.Exists("options.txt"))
			{
				try
				{
					string[] array = System.IO.File.ReadAllLines("options.txt");
					// Contains compares whole lines exactly, so "forceTrimForPitch" matches but "
					// forceTrimForPitch" or "ForceTrimForPitch" does not.
					forceTrimForPitch = array.Contains("forceTrimForPitch");
				}
				catch (Exception value)
				{
					Diagnostics2.Instance.LogException("Load hidden options: ", value);
				}
			}
			base.BackColor = Color.Black;
			System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.GetCultureInfo("en-US");
			// Sets the UI thread to en-US before any controls or settings are created, so
			// formatting done on this thread uses that culture.
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			InitializeComponent();
			try
			{
				// Any exception ends the process with exit code 0 after the message box, and the
				// return skips the rest of construction.
				Settings = ControlPanel.Load();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error reading configuration file config.xml:\n" + ex.Message, "SolriRia Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Environment.Exit(0);
				return;
			}
			Settings.Throttle1.ValueChanged += OnThrottle1Changed;
			Settings.Throttle2.ValueChanged += OnThrottle2Changed;
			// Saved bounds override the default start position only when present; otherwise
			// Windows places the form.
			if (Settings.ClipBounds.HasValue)
			{
				StartPosition = FormStartPosition.Manual;
				Location = new Point(Settings.ClipBounds.Value.X, Settings.ClipBounds.Value.Y);
				base.Width = Settings.ClipBounds.Value.Width;
				base.Height = Settings.ClipBounds.Value.Height;
			}
			flightDataClient = new FlightDataClient(Settings);
			// Every status change from the client, the monitor or Notifier re-runs RefreshWindows.
			flightDataClient.StatusChanged += RefreshWindows;
			secondaryMonitor = new SecondaryMonitor(Settings);
			secondaryMonitor.StatusChanged += RefreshWindows;
			Bridge = new McpPanelCallback(flightDataClient, secondaryMonitor);
			Notifier.StatusChanged += RefreshWindows;
			// The snapshots are applied after the handlers are subscribed, so status changes
			// raised during this step still trigger a refresh.
			flightDataClient.ApplySnapshot(Bridge);
			secondaryMonitor.ApplySnapshot(Bridge);
			ResetDisplay();
			InitializeMenus();
			if (Settings.IsAnimated)
			{
				base.WindowState = FormWindowState.Minimized;
			}
			if (!Settings.IsNetworkEnabled)
			{
				base.FormBorderStyle = FormBorderStyle.None;
			}
			// Takes the initial view index from Settings.Height.
			SetView(Settings.Height);
			LoadLayout();
			RefreshWindows();
			frameTimer = new System.Windows.Forms.Timer();
			// The frame timer ticks every 100 ms and starts now; the slow timer ticks every 250
			// ms.
			frameTimer.Interval = 100;
			frameTimer.Tick += OnFrameTimerTick;
			slowTimer = new System.Windows.Forms.Timer();
			slowTimer.Interval = 250;
			slowTimer.Tick += OnSlowTimerTick;
			frameTimer.Start();
			// Panels 0 and 1 open at startup only when ShowGrid and ShowLabels are set.
			if (Settings.ShowGrid)
			{
				ShowPanel(0);
			}
			if (Settings.ShowLabels)
			{
				ShowPanel(1);
			}
			StartUpdates();
			// isInitialized is set before slowTimer starts, so every slow tick runs after
			// StartUpdates and with the flag true.
			isInitialized = true;
			slowTimer.Start();
			// Created with the configured server address and port, plus the protocol version.
			statusReporter = new App.Naming.UpdateReceiver(BeldaLor.PackageEnum.SolriRia, Settings.ServerAddress, Settings.ServerPort, ProtocolData.version);
			new StartupTask().Run();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnFirstPageClick(object sender, EventArgs e)
		{
			// The page handlers map the two menu items to page indices 0 and 1.
			SetPage(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSecondPageClick(object sender, EventArgs e)
		{
			SetPage(1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnViewOneClick(object sender, EventArgs e)
		{
			// The four view handlers map to view indices 0 through 3, the same indices SetView
			// receives from Settings.Height at startup.
			SetView(0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnViewTwoClick(object sender, EventArgs e)
		{
			SetView(1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnViewThreeClick(object sender, EventArgs e)
		{
			SetView(2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnViewFourClick(object sender, EventArgs e)
		{
			SetView(3);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RequestRefresh()
		{
			// Delegates directly to RefreshWindows.
			RefreshWindows();
		}
	}
}

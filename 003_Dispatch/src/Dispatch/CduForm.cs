using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using ObdeTro;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;

namespace Dispatch
{
	public partial class CduForm : Form
	{
		[DllImport("user32.dll", EntryPoint="SetForegroundWindow")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);
		internal ConnectionSettings settings;
		private CduScreen screen;
		private CduNetworkClient networkClient;
		private CduScreen pageUpdateHandler;
		private CduLink sessionClient;
		private Thread workerThread;

		public static CduForm Display
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set;
		}

		public static ICDUGlobal GlobalCdu
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Display.cduGlobal; }
		}

		public bool ShowFpsEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return showFpsMenuItem.Checked; }
		}

		public bool IsDimmed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isDimmed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				isDimmed = value;
			}
		}

		private CduCallbackClient callbackClient;

		private List<MenuPanel> pages = new List<MenuPanel>();

		private Dictionary<int, MenuPanel> pagesByIndex = new Dictionary<int, MenuPanel>();

		private bool contentVisible;

		public ICDUGlobal cduGlobal;

		internal bool isRunning = true;

		private Timer refreshTimer;

		internal PrivateFontCollection fontCollection = new PrivateFontCollection();

		private ToolStripMenuItem auxMenuItem;

		internal CduKeypadControl cduPanel;

		internal MenuPanel currentPage;

		private bool isConnected;

		private PanelController panelController;

		private CduRemoteClient remoteClient;

		private CduRemoteClient2 remoteClient2;

		private TerminalSession terminalSession;

		internal XDocument pageDocument;

		private App.Naming.UpdateReceiver connectionInfo;

		private bool isDimmed;

		public bool isPowerOn;

		public bool[] panelVisibility = new bool[2]
		{
			true,
			true
		};

		private bool isShown;

		private bool layoutPending;

		private SizeF scaleFactor;

		private IContainer components;

		private ContextMenuStrip contextMenu;

		private ToolStripMenuItem menuItem1;

		private ToolStripSeparator menuSeparator;

		private ToolStripMenuItem menuItem2;

		private ToolStripMenuItem menuItem3;

		private ToolStripMenuItem menuItem4;

		internal ToolStripMenuItem showFpsMenuItem;

		private ToolStripMenuItem menuItem5;

		/// <summary>
		/// Fixed en-US culture, so numbers are formatted and parsed the same way whatever the
		/// machine's regional settings are.
		/// </summary>
		public static IFormatProvider EnUsFormat = CultureInfo.GetCultureInfo("en-US");

		public bool IsContentVisible
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return contentVisible;
			}
		}

		public CduForm()
		{
			// Display is assigned before anything else so that static GlobalCdu and other code
			// that reaches the form through Display can find this instance while construction is
			// still running.
			Display = this;
			InitializeComponent();
			LoadFont(Resources2.DataBytes);
			LoadFont(Resources2.SecondaryFontBytes);
			callbackClient = new CduCallbackClient(pages);
			settings = ConnectionSettings.CreateDefault();
			isPowerOn = settings.isPowerOn;
			connectionInfo = new App.Naming.UpdateReceiver(PackageEnum.ValraTro, settings.HostAddress, settings.PortNumber, ProtocolData.version);
			// An empty Origin means no saved position, so the current form size and location are
			// written back into settings. Otherwise the saved size is restored, with MarginLeft
			// holding the width and MarginTop the height.
			if (settings.Origin.IsEmpty)
			{
				settings.MarginTop = Height;
				settings.MarginLeft = Width;
				settings.Origin = base.Location;
			}
			else
			{
				// Location set from code is only kept when StartPosition is Manual; with any other
				// start mode the form would be placed elsewhere when shown.
				StartPosition = FormStartPosition.Manual;
				base.Location = settings.Origin;
				Width = settings.MarginLeft;
				Height = settings.MarginTop;
			}
			workerThread = new Thread(RunWorker);
			// As a background thread the worker does not keep the process alive after the form
			// closes and Application.Exit runs.
			workerThread.IsBackground = true;
			if (settings.AllowResize)
			{
				// When AllowResize is set the window starts minimized and InitializeControls is
				// skipped further down.
				base.WindowState = FormWindowState.Minimized;
			}
			currentPage = new MenuPanel();
			// Each change to the current page repaints the form, so the link objects created below
			// only need to update the page.
			currentPage.Changed += Invalidate;
			currentPage.pageIndex = settings.Sequence;
			pages.Add(currentPage);
			if (settings.Title != null)
			{
				screen = new CduScreen(settings.Title, currentPage);
			}
			if (settings.Subtitle != null)
			{
				networkClient = new CduNetworkClient(settings.Subtitle, currentPage);
			}
			if (settings.Footer != null)
			{
				pageUpdateHandler = new CduScreen(settings.Footer, currentPage);
			}
			if (settings.Tooltip != null)
			{
				sessionClient = new CduLink(settings, currentPage);
			}
			// A Label setting adds a second page with index 2, and that remote client receives
			// both pages in this order.
			if (settings.Label != null)
			{
				MenuPanel secondPage = new MenuPanel();
				secondPage.pageIndex = 2;
				pages.Add(secondPage);
				remoteClient = new CduRemoteClient(settings, new MenuPanel[2]
				{
					currentPage,
					secondPage
				}, default(bool));
			}
			if (settings.SecondaryHost != null)
			{
				remoteClient2 = new CduRemoteClient2(settings, currentPage);
			}
			if (settings.OptionalId.HasValue)
			{
				terminalSession = new TerminalSession(settings, currentPage);
			}
			// The worker starts only after every optional link has been built from settings.
			workerThread.Start();
			if (settings.IsLocked)
			{
				panelController = new PanelController(currentPage);
			}
			cduPanel = new CduKeypadControl(currentPage, settings.AutoConnect);
			cduPanel.Dock = DockStyle.Fill;
			cduPanel.DoubleClick += OnPanelDoubleClick;
			base.Controls.Add(cduPanel);
			InitializePages();
			if (!settings.AllowResize)
			{
				InitializeControls();
			}
			refreshTimer = new Timer();
			refreshTimer.Tick += OnRefreshTimerTick;
			// The display is refreshed every 100 ms on the UI thread, about ten times a second.
			refreshTimer.Interval = 100;
			refreshTimer.Start();
			new App.Naming.ConfigReporter().Run();
			LayoutHelper.RefreshLayout(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRefreshTimerTick(object sender, EventArgs e)
		{
			RefreshDisplay();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnExitClick(object sender, EventArgs e)
		{
			Application.Exit();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnRedrawClick(object sender, EventArgs e)
		{
			Invalidate(true);
		}
	}
}

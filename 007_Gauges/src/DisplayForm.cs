/*
 * Hosts the window that carries the cockpit display panels. The constructor loads settings and
 * fonts, registers each panel type as a menu entry, attaches the active ones, and starts the
 * network client, a background data thread and three UI timers. The data thread pulls remote
 * values into all containers at the configured data rate and polls the cockpit setup at most every
 * two seconds. The frame timer calls DisplayContainer.ResetAll at the frame rate and hides an idle
 * cursor. A 10 ms timer rewrites the title and applies keyboard moves and resizes, set by the key
 * handlers, to the selected panel in edit mode; indicator menus are built once the server reports
 * its flags and descriptors.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    public sealed class DisplayForm : System.Windows.Forms.Form
    {
        // constructor elements
        public static DisplayForm instance {get; private set;}

        public static bool DebugOverlayEnabled;
        /// <summary>
        /// Static edit-mode switch toggled by SetEditMode; it gates keyboard moves, the selection
        /// frame in OnPaint and saving on close.
        /// </summary>
        public static bool EditMode;

        // variables
        public bool ClassicVisible { get { return indicatorFlags != null && indicatorFlags[0]; } }
        /// <summary>
        /// Each visibility property reads one slot of the server flag array (index 0 classic, 1
        /// overhead, 2 FPT), and all report false until UpdateIndicatorFlags stores a non-null
        /// array.
        /// </summary>
        public bool OverheadVisible { get { return indicatorFlags != null && indicatorFlags[1]; } }
        public bool FptVisible { get { return indicatorFlags != null && indicatorFlags[2]; } }
        /// <summary>
        /// Set around modal dialogs so the frame timer does not hide the cursor while one is open.
        /// </summary>
        private bool isModalDialogOpen = false;
        /// <summary>
        /// Latched by the data thread so the protocol-mismatch message box is shown only once.
        /// </summary>
        private bool disabled_async = false;
        /// <summary>
        /// Mirrors whether Cursor.Hide was called, so Cursor.Show and Cursor.Hide are each called
        /// only on a real change.
        /// </summary>
        private bool cursorHidden = false;
        private bool aboutOpen = false;
        /// <summary>
        /// Stays null until the first non-null array reaches UpdateIndicatorFlags; after that it is
        /// never replaced.
        /// </summary>
        private bool[] indicatorFlags;
        /// <summary>
        /// Name of the folder holding the executable, shown in the title when ShowFolderName is
        /// set.
        /// </summary>
        private string folderName;

        // status variables
        internal double averageLatency = 0;
        /// <summary>
        /// Peak and smoothed time, in milliseconds, of one ApplyRemoteData pass; written by the
        /// data thread and read by the title timer.
        /// </summary>
        internal double peakLatency = 0;
        /// <summary>
        /// Shown in the title as a percentage, e.g. 0.42 becomes 42%.
        /// </summary>
        internal double displayLoad;
        /// <summary>
        /// Entities requested through AddEntity, without duplicates; guarded by a lock on the list
        /// itself.
        /// </summary>
        internal List<GlobalEntityId> pendingEntities = new List<GlobalEntityId>();
        /// <summary>
        /// MinValue means no setup request has been made yet, which lets the first data pass
        /// request one at once.
        /// </summary>
        private DateTime last_cockpit_setup_request = DateTime.MinValue;
        /// <summary>
        /// Time of the last real mouse movement or About-box close; the frame timer hides the
        /// cursor five seconds after it.
        /// </summary>
        private DateTime lastMouseActivity = DateTime.Now;
        /// <summary>
        /// Starts at MinValue so the first frame tick always passes the frame-rate check.
        /// </summary>
        private DateTime lastFrameTime = DateTime.MinValue;
        /// <summary>
        /// Three standby rates shown in the title as whole numbers.
        /// </summary>
        internal double[] standbyFps = new Double[3];

        /// <summary>
        /// Latest cockpit setup values, replaced wholesale by the data thread at each poll; null
        /// until the first reply and again whenever GetConfig returns null.
        /// </summary>
        internal Dictionary<CockpitSetupItemsEnum, int> setupItemValues;
        /// <summary>
        /// Starts at 0, so the first non-zero counter from the server triggers a full display
        /// refresh.
        /// </summary>
        private int cockpit_setup_cl; // protocol cockpit setup change life counter
        /// <summary>
        /// Last mouse position seen by OnMouseMoved, used to ignore move events that carry no
        /// movement.
        /// </summary>
        private Point prevDragPosition = new Point();

        // settings and connection
        internal DisplaySettings settings;
        /// <summary>
        /// Created only after all display items are built, so it is still null while the
        /// constructor registers them.
        /// </summary>
        internal PanelInterfaceClient client;
        private TerrainRenderer terrainRenderer;

        /// <summary>
        /// Background control that carries the context menu; it is excluded from keyboard moves in
        /// edit mode.
        /// </summary>
        private Control animationPanel = new Control();
        /// <summary>
        /// Font for the panel name drawn above the selected panel in edit mode.
        /// </summary>
        private Font borderTextFont = new Font("Tahoma", 20f, GraphicsUnit.Pixel);

        // timers
        private System.Windows.Forms.Timer tick_timer;
        /// <summary>
        /// Ticks every 2 s on the UI thread to prune the cloud layer cache; the timer below ticks
        /// every 10 ms to refresh the title and apply pending keyboard moves.
        /// </summary>
        private System.Windows.Forms.Timer cacheCleanupTimer;
        private System.Windows.Forms.Timer runReceiveMessageTimer;

        // misc
        private PackageUpdater updater;

        // fonts
        public static FontFamily DisplayFont;
        /// <summary>
        /// Resolved from the private collection by family name; each stays null if no registered
        /// font has that name.
        /// </summary>
        public static FontFamily EngineFont;
        public static FontFamily DigitalFont;

        // menu
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Context menu shared by the form and the background control; its Opening handler adds
        /// panel-specific entries.
        /// </summary>
        public System.Windows.Forms.ContextMenuStrip DisplayContextMenu;
        public System.Windows.Forms.ToolStripMenuItem DisplaysMenu;
        public System.Windows.Forms.ToolStripMenuItem FullscreenOption;
        internal System.Windows.Forms.ToolStripMenuItem staticMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DesktopDesignModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemMIP;
        private System.Windows.Forms.ToolStripMenuItem menuItemOverhead;
        private System.Windows.Forms.ToolStripMenuItem menuItemStandby;
        private System.Windows.Forms.ToolStripMenuItem menuItemClassic;
        private System.Windows.Forms.ToolStripMenuItem menuItemFPT;
        private System.Windows.Forms.ToolStripMenuItem menuItemIndicators;
        private System.Windows.Forms.ToolStripMenuItem menuItemImages;
        private System.Windows.Forms.ToolStripMenuItem newImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem optionTitlebar;
        private System.Windows.Forms.ToolStripSeparator closeSeparator;
        private System.Windows.Forms.ToolStripMenuItem resetAspectRatioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem statusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serverConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;

        // constructor
        public DisplayForm()
        {
            // Keeps only the last folder name of the executable path, not the full path.
            folderName = Directory.GetParent(Application.ExecutablePath).Name;
            folderName = folderName ?? "";
            // Published first so code run during construction can reach the form through the
            // static instance.
            instance = this;
            try
            {
                // Raising the priority boost can fail; the failure is ignored and startup
                // continues.
                Process.GetCurrentProcess().PriorityBoostEnabled = true;
            }
            catch
            {
            }
            // Must run before the display items below, which are added to the menus created here.
            InitializeComponent();

            // private fonts
            AddMemoryFont(Resources2._737digi);
            // All three fonts must be registered before the family lookups below.
            AddMemoryFont(Resources2.font);
            AddMemoryFont(Resources2.classic_digital);

            DisplayFont = privateFonts.Families.Where(family => family.Name == "737displays").FirstOrDefault();
            EngineFont = privateFonts.Families.Where(family => family.Name == "737 Classic Engine").FirstOrDefault();
            DigitalFont = privateFonts.Families.Where(family => family.Name == "737digital").FirstOrDefault();

            this.MouseMove += new MouseEventHandler(OnMouseMoved);

            // Giving the background control the same menu lets a right-click on empty space open
            // it.
            animationPanel.ContextMenuStrip = DisplayContextMenu;
            Controls.Add(animationPanel);
            
            #region Controls restore configuration
            this.BackColor = Color.Black;

            // Settings and their XML document are loaded first, since the palette, window
            // placement and every display item read from them.
            settings = DisplaySettings.Load();
            Palette.Load(settings.Document);

            // An empty saved location means no placement was stored, so the default start position
            // and size stay.
            if (!settings.ScreenLocation.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = settings.ScreenLocation;
                this.Width = settings.ScreenWidth;
                this.Height = settings.ScreenHeight;
            }
            // When a value differs from the designer's unchecked default, setting it raises the
            // CheckedChanged handler, which applies the fullscreen or border state.
            FullscreenOption.Checked = settings.Fullscreen;
            optionTitlebar.Checked = settings.ShowBorder;

            // Displays
            new DisplayItem<CaptainOutboardDisplay>("Captain outboard", Keys.F1, settings.Document, DisplaysMenu, 0, 1f, null);
            // Items are only constructed here; attaching the active ones to the form happens once,
            // in AttachAll below.
            new DisplayItem<AttitudeDial>("Captain inboard", Keys.F2, settings.Document, DisplaysMenu, 600, 1f, null);
            new DisplayItem<UpperEicasDisplay>("Upper Eicas", Keys.F5, settings.Document, DisplaysMenu, 1f, null);
            new DisplayItem<LowerEicasDisplay>("Lower Eicas", Keys.F6, settings.Document, DisplaysMenu, 1f, null);
            new DisplayItem<FoInboardDisplay>("F/O inboard", Keys.F3, settings.Document, DisplaysMenu, 1f, null);
            new DisplayItem<FoOutboardDisplay>("F/O outboard", Keys.F4, settings.Document, DisplaysMenu, 1f, null);

            // Overhead
            new DisplayItem<ElecDisplay>("Elec Display", Keys.None, settings.Document, menuItemOverhead, 1.6666666f, null);
            new DisplayItem<IrsDisplay>("IRS Display", Keys.None, settings.Document, menuItemOverhead, 5f, null);
            new DisplayItem<OvhSingleNeedleGauge>("EGT", Keys.None, settings.Document, menuItemOverhead, 1f, null);
            new DisplayItem<OvhDualNeedleGauge>("Duct Press", Keys.None, settings.Document, menuItemOverhead, 1f, null);
            new DisplayItem<OvhCalibratedDualGauge>("Cabin Pressure", Keys.None, settings.Document, menuItemOverhead, 1f, null);
            new DisplayItem<OvhCalibratedGauge>("Cabin VSI", Keys.None, settings.Document, menuItemOverhead, 1f, null);
            new DisplayItem<OvhTrimGauge>("Oxygen Pressure", Keys.None, settings.Document, menuItemOverhead, 1f, null);
            new DisplayItem<OvhRudderGauge>("Fuel Temperature", Keys.None, settings.Document, menuItemOverhead, 1f, null);
            new DisplayItem<OvhFuelGauge>("Cabin Temperature", Keys.None, settings.Document, menuItemOverhead, 1f, null);

            // Static
            new DisplayItem<FlightControlsPanel>("Sys display", Keys.None, settings.Document, staticMenuItem, 1f, null);
            new DisplayItem<EngineGaugePanel2>("Secondary engine indications", Keys.None, settings.Document, staticMenuItem, 1f, null);

            new DisplayItem<EnabledState>("Captain PFD", Keys.None, settings.Document, staticMenuItem, 1f, null);
            new DisplayItem<EnabledOptions>("Captain ND", Keys.None, settings.Document, staticMenuItem, 1f, null);

            new DisplayItem<DisabledState>("F/O PFD", Keys.None, settings.Document, staticMenuItem, 1f, null);
            new DisplayItem<DisabledOptions>("F/O ND", Keys.None, settings.Document, staticMenuItem, 1f, null);

            new DisplayItem<OwnedResourceHandle>("Captain Outboard EFIS", Keys.None, settings.Document, staticMenuItem, 1f, null);
            new DisplayItem<OwnedResourceGuard>("Captain Inboard EFIS", Keys.None, settings.Document, staticMenuItem, 1f, null);
            new DisplayItem<UnownedResourceHandle>("F/O Outboard EFIS", Keys.None, settings.Document, staticMenuItem, 1f, null);
            new DisplayItem<UnownedResourceGuard>("F/O Inboard EFIS", Keys.None, settings.Document, staticMenuItem, 1f, null);

            new DisplayItem<EngineDisplayForm>("Normal EICAS", Keys.None, settings.Document, staticMenuItem, 1f, null);
            new DisplayItem<EngineDisplayPanel>("EFIS EICAS", Keys.None, settings.Document, staticMenuItem, 1f, null);

            // Standby
            new DisplayItem<RmiPanelUnlit>("ISFD", Keys.None, settings.Document, menuItemStandby, 1f, "ISIS");
            // Only the first standby item passes a final string argument; all others pass null.
            new DisplayItem<RmiPanelLit>("ISFD framed", Keys.None, settings.Document, menuItemStandby, 1f, null);
            new DisplayItem<AirspeedAltimeter>("Alt/Speed", Keys.None, settings.Document, menuItemStandby, 1f, null);
            new DisplayItem<RadioMagneticIndicator>("RMI", Keys.None, settings.Document, menuItemStandby, 1f, null);
            new DisplayItem<FramelessRmiDisplay>("RMI frameless", Keys.None, settings.Document, menuItemStandby, 1f, null);
            new DisplayItem<StandbyIndicator>("Standby Attitude", Keys.None, settings.Document, menuItemStandby, 1f, null);

            // MIP
            new DisplayItem<FlapsGauge>("Flaps", Keys.None, settings.Document, menuItemMIP, 1f, null);
            new DisplayItem<BrakePressureGauge>("Brake pressure", Keys.None, settings.Document, menuItemMIP, 1f, null);
            new DisplayItem<StandbyCompass>("Wet compass", Keys.None, settings.Document, menuItemMIP, 1f, null);
            new DisplayItem<YawDamperGauge>("Yaw damper", Keys.None, settings.Document, menuItemMIP, 1f, null);

            new DisplayItem<SingleDigitFormat>("Chrono 1", Keys.None, settings.Document, menuItemMIP, 1f, null);
            new DisplayItem<DoubleDigitFormat>("Chrono 2", Keys.None, settings.Document, menuItemMIP, 1f, null);
            new DisplayItem<SignedSingleDigitFormat>("Chrono 1 Digital", Keys.None, settings.Document, menuItemMIP, 1f, null);
            new DisplayItem<SignedDoubleDigitFormat>("Chrono 2 Digital", Keys.None, settings.Document, menuItemMIP, 1f, null);
            new DisplayItem<RoundedSignedSingleDigitFormat>("Chrono 1 Round", Keys.None, settings.Document, menuItemMIP, 1f, null);
            new DisplayItem<RoundedSignedDoubleDigitFormat>("Chrono 2 Round", Keys.None, settings.Document, menuItemMIP, 1f, null);

            new DisplayItem<SixpackCaptainDisplay>("Sixpack Captain", Keys.None, settings.Document, menuItemMIP, 1.725f, null);
            new DisplayItem<SixpackFoDisplay>("Sixpack F/O", Keys.None, settings.Document, menuItemMIP, 1.725f, null);

            // Classic instruments
            new DisplayItem<SecondaryArcPanel>("VSI", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<AltCaptainDisplay>("Alt Captain", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<AltFoDisplay>("Alt F/O", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<RmiCaptainDisplay>("RMI Captain", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<RmiFoDisplay>("RMI F/O", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<NdCaptainDisplay>("ND Captain", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<DefaultFeatureGate>("ND F/O", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<CaptainSpeedPanel>("Speed Captain", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<FirstOfficerSpeedPanel>("Speed F/O", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<CaptainSidePanel>("EADI Captain", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<FirstOfficerSidePanel>("EADI F/O", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<EngineGaugePanel3>("Engine instruments", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<StationOneWeightGauge>("Fuel gauge left", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<StationTwoWeightGauge>("Fuel gauge right", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<CenterTankWeightGauge>("Fuel gauge center", Keys.None, settings.Document, menuItemClassic, 1f, null);
            new DisplayItem<EnabledToggleSource>("RDMI Captain", Keys.None, settings.Document, menuItemClassic, 0.82905984f, null);
            new DisplayItem<DisabledToggleSource>("RDMI F/O", Keys.None, settings.Document, menuItemClassic, 0.82905984f, null);
            new DisplayItem<FuelPanel>("Fuel panel", Keys.None, settings.Document, menuItemClassic, 1f, null);

            // Throttle
            new DisplayItem<CockpitPanel>("FPT Captain", Keys.None, settings.Document, menuItemFPT, null, (float)Resources2.FPTCaptain.Width / Resources2.FPTCaptain.Height, null);
            // For the FPT items the ratio is taken from the matching resource bitmap, width over
            // height, rather than a fixed number.
            new DisplayItem<FptCenterDisplay>("FPT Center", Keys.None, settings.Document, menuItemFPT, null, (float)Resources2.FPTMiddle.Width / Resources2.FPTMiddle.Height, null);
            new DisplayItem<FptFoDisplay>("FPT F/O", Keys.None, settings.Document, menuItemFPT, null, (float)Resources2.FPTFO.Width / Resources2.FPTFO.Height, null);
            new DisplayItem<ThrottlePanel>("FPT throttle", Keys.None, settings.Document, menuItemFPT, null, 0.6666667f, null);

            // Images
            var imageElem = settings.Document.Descendants("container").Where(e => e.Attribute("name").Value == "Image");
            foreach (var imgNode in imageElem)
            {
                // Only the part after the last backslash is used as the label; a path without
                // backslashes is used whole.
                var imageName = imgNode.Element("image").Value.Split('\\').Last();
                new DisplayItem<ImageDisplay>("Image", imageName, Keys.None, imgNode, menuItemImages, null, null, 1f);
            }

            // Runs after every item above exists, so all are attached in one pass.
            DisplayContainer.AttachAll(this);
            #endregion

            // toggleFullscreen below may override this, since fullscreen forces topmost.
            TopMost = settings.StayOnTop;
            client = new PanelInterfaceClient(settings);
            // Connection changes may arrive off the UI thread, so UpdateConnectionStatus marshals
            // itself before touching the menu.
            client.ConnectionChanged += new PanelInterfaceClient.ConnectionChangedHandler(UpdateConnectionStatus);
            terrainRenderer = new TerrainRenderer(client);
            // Applied explicitly because the CheckedChanged handler fires only when the check
            // value actually changed.
            toggleFullscreen(settings.Fullscreen);

            #region start threads

            // window title and keyboard moves of the selected element
            runReceiveMessageTimer = new System.Windows.Forms.Timer();
            runReceiveMessageTimer.Tick += new EventHandler(runReceiveMessageTimer_Tick);
            // Each tick moves the selected panel by the pending step, so a held key keeps moving
            // it 1 px per tick, or 9 with Shift, until key up.
            runReceiveMessageTimer.Interval = 10;
            runReceiveMessageTimer.Start();

            // task to receive the flight data from the server
            new Thread(dataLoop)
                {
                    // The data thread formats and parses with a fixed en-US culture, independent
                    // of the user's locale; as a background thread it does not keep the process
                    // alive once the form exits.
                    CurrentCulture = new CultureInfo("en-US"),
                    IsBackground = true
                }.Start();

            // Called once directly so the menu shows the state at startup even if no change event
            // fires.
            UpdateConnectionStatus();

            cacheCleanupTimer = new System.Windows.Forms.Timer();
            cacheCleanupTimer.Interval = 2000;
            cacheCleanupTimer.Tick += (_, __) => CloudLayerRenderer.Instance.PruneCache();
            cacheCleanupTimer.Start();
            #endregion start threads

            DoubleBuffered = true;

            // Ticking at twice the frame rate tests the elapsed-time check in tick_timer_Tick
            // twice per frame period; FrameRate 25 gives 1000/50 = 20 ms, integer division makes
            // 30 give 16 ms, and 0 throws.
            tick_timer.Interval = 1000/(2*settings.FrameRate);
            tick_timer.Start();
            updater = new PackageUpdater(PackageEnum.EldaVo, settings.Server, settings.Port, ProtocolData.version);
        }

        /// <summary>
        /// Builds one submenu under Indicators per distinct descriptor domain, skipping Warning and
        /// Misc, with one item per descriptor in that domain whose color is not YELLOW, RED or Off.
        /// Items are gathered first so only the active ones are attached afterwards. Must run on
        /// the UI thread; UpdateIndicatorFlags posts it with BeginInvoke.
        /// </summary>
        private void CreateDynamicMenuContent(IndicatorDescriptor[] descriptors)
        {
            List<DisplayContainer> containers = new List<DisplayContainer>();
            foreach (string domain in descriptors.Select(descriptor => descriptor.domain).Distinct())
            {
                if (domain == Domain.Warning.name || domain == Domain.Misc.name)
                {
                    continue;
                }

                var menuItem = new ToolStripMenuItem();
                menuItem.Text = domain.ToString();
                menuItemIndicators.DropDownItems.Add(menuItem);

                foreach (var indicatorDefinition in descriptors.Where(descriptor => descriptor.domain == domain
                    && descriptor.color != IndicatorColor.YELLOW
                    && descriptor.color != IndicatorColor.RED
                    && descriptor.color != IndicatorColor.Off))
                {
                    containers.Add(new DisplayItem<IndicatorDisplay>("Indicator " + indicatorDefinition.name, indicatorDefinition.name, Keys.None, settings.Document, menuItem, null, indicatorDefinition, 2.397436f, null));
                }
            }
            // Active items are attached in ascending SortIndex, not in domain or creation order.
            foreach (var container in containers.Where(container => container.IsActive).OrderBy(container => container.SortIndex))
            {
                container.Attach(this);
            }
            // The Indicators menu starts hidden in InitializeComponent and appears once this has
            // run.
            menuItemIndicators.Visible = true;
        }

        /// <summary>
        /// Accepts only the first non-null flags array; later calls return at once. A null array
        /// leaves the field null, so a later call runs again and asks the client for descriptors
        /// again. Menu work goes through Invoke and BeginInvoke, so this can be called from a
        /// non-UI thread.
        /// </summary>
        internal void UpdateIndicatorFlags(bool[] flags)
        {
            if (indicatorFlags != null)
            {
                return;
            }
            indicatorFlags = flags;

            IndicatorDescriptor[] descriptors = client.GetIndicatorDescriptors();
            if (descriptors != null)
            {
                // Posted rather than sent, so the calling thread does not wait for the menu build.
                BeginInvoke(new MethodInvoker(() => CreateDynamicMenuContent(descriptors)));
            }
            if (flags == null)
            {
                return;
            }
            // Menus are only ever made visible here; a false flag leaves the designer's hidden
            // state.
            if (flags[0])
            {
                Invoke(new MethodInvoker(() => menuItemClassic.Visible = flags[0]));
            }
            if (flags[2])
            {
                Invoke(new MethodInvoker(() => menuItemFPT.Visible = flags[2]));
            }
            if (flags[1])
            {
                Invoke(new MethodInvoker(() => menuItemOverhead.Visible = flags[1]));
            }
            // Runs after indicatorFlags is set, so code reading ClassicVisible, OverheadVisible or
            // FptVisible sees the new values.
            DisplayContainer.RefreshVisibility();
        }

        #region FORM PAINT SECTION

        // memory fonts
        internal PrivateFontCollection privateFonts = new PrivateFontCollection();

        /// <summary>
        /// Copies the font bytes into an unmanaged block and hands its pointer to the private
        /// collection; the block stays allocated, as the collection uses the font data from that
        /// memory.
        /// </summary>
        private void AddMemoryFont(byte[] fontdata)
        {
            IntPtr fontPtr = Marshal.AllocCoTaskMem(fontdata.Length);
            Marshal.Copy(fontdata, 0, fontPtr, fontdata.Length);
            privateFonts.AddMemoryFont(fontPtr, fontdata.Length);
        }
        #endregion PAINT SECTION

        // connection status in the context menu
        private void UpdateConnectionStatus()
        {
            // Returns early on a disposed form, where a late connection event would fail inside
            // Invoke.
            if (IsDisposed)
            {
                return;
            }
            // Re-enters itself on the UI thread when called from another thread, then returns.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(UpdateConnectionStatus));
                return;
            }
            serverConnectionToolStripMenuItem.Text = "Server connection: " + (client.IsConnected ? "Connected" : "Not connected");
            // Green for connected and red otherwise, on both the submenu entry and its parent.
            serverConnectionToolStripMenuItem.BackColor = client.IsConnected ? Color.Green : Color.Red;
            statusToolStripMenuItem.BackColor = client.IsConnected ? Color.Green : Color.Red;
        }

        /// <summary>
        /// Returns 0 when no setup has arrived yet or the server did not send that item, so callers
        /// cannot tell a missing item from a real 0.
        /// </summary>
        internal int GetSetupItemValue(CockpitSetupItemsEnum item)
        {
            if (setupItemValues == null || !setupItemValues.ContainsKey(item))
            {
                return 0;
            }
            return setupItemValues[item];
        }

        /// <summary>
        /// Ignores move events whose position equals the last one, e.g. (100,50) after (100,50);
        /// any real movement restores the cursor.
        /// </summary>
        internal void OnMouseMoved(object sender, MouseEventArgs e)
        {
            Point delta = e.Location;
            delta.Offset(-prevDragPosition.X, -prevDragPosition.Y);
            prevDragPosition = e.Location;
            if (delta.X == 0 && delta.Y == 0)
            {
                return;
            }
            showMouseCursor();
        }

        /// <summary>
        /// Always refreshes the activity time; only when the cursor is hidden does it marshal to
        /// the UI thread, clear the flag and call Cursor.Show once.
        /// </summary>
        private void showMouseCursor()
        {
            lastMouseActivity = DateTime.Now;
            if (cursorHidden)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(showMouseCursor));
                    return;
                }
                cursorHidden = false;
                Cursor.Show();
            }
        }

        #region data loop
        /// <summary>
        /// Runs forever on the background thread. Each pass sleeps 1000/DataRate ms (20 gives 50
        /// ms; 0 throws), pulls remote data into all containers, and at most every two seconds
        /// reads the cockpit setup.
        /// </summary>
        private void dataLoop()
        {
            int counter = 0;
            while (true)
            {
                Thread.Sleep(1000 / settings.DataRate);

                // check version
                if (client.SubscriptionRejected && !disabled_async)
                {
                    // Set before the message box, which blocks this thread until dismissed, so the
                    // box is never shown twice.
                    disabled_async = true;
                    MessageBox.Show("EldaVo is using a different protocol version than ZenreVio expects.\n" +
                                    "Please make sure you update all Prosim modules " +
                                    "with versions from the same download.", "Protocol Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Exit stops the message loop; this background thread ends with the process.
                    Application.Exit();
                }

                // Only read when ShowLoad is on, in which case it is replaced by the current time
                // first.
                DateTime start = DateTime.MaxValue;
                if (settings.ShowLoad)
                {
                    start = DateTime.Now;
                }
                DisplayContainer.ApplyRemoteData(client);
                if (settings.ShowLoad)
                {
                    TimeSpan elapsed = DateTime.Now.Subtract(start);
                    if (elapsed.TotalMilliseconds > peakLatency)
                    {
                        peakLatency = elapsed.TotalMilliseconds;
                    }
                    // Exponential average weighting each new sample by 0.1: an average of 10 ms
                    // and a sample of 20 ms give 11 ms.
                    averageLatency = 0.9 * averageLatency + 0.1 * elapsed.TotalMilliseconds;
                    // The compare uses the value before incrementing, so the peak is cleared once
                    // counter was 101, i.e. every 102 measured passes.
                    if (counter++ > 100)
                    {
                        peakLatency = 0;
                        counter = 0;
                    }
                }

                // cockpit setup request at most every 2 seconds
                if (last_cockpit_setup_request != DateTime.MinValue && !(DateTime.Now.Subtract(last_cockpit_setup_request).TotalSeconds > 2))
                {
                    // Skips the setup poll until more than two seconds have passed since the last
                    // one; the first pass always polls because the time is still MinValue.
                    continue;
                }
                last_cockpit_setup_request = DateTime.Now;

                int protocolCLC;
                // The dictionary is replaced even when the counter is unchanged; a null reply
                // makes GetSetupItemValue return 0 until the next poll.
                setupItemValues = client.GetConfig(out protocolCLC);
                if (setupItemValues != null)
                {
                    // when protocol cockpit setup change counter is changed
                    if (protocolCLC != cockpit_setup_cl)
                    {
                        // The counter is compared for inequality, not growth, so any change,
                        // including a reset, refreshes all displays and resets the cloud renderer.
                        cockpit_setup_cl = protocolCLC;
                        DisplayContainer.RefreshAllDisplays();
                        CloudLayerRenderer.ResetInstance();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Ticks at twice the frame rate; the elapsed check lets through at most one frame per
        /// 1/FrameRate seconds, e.g. 40 ms at 25 fps, so with 20 ms ticks every other tick does
        /// nothing.
        /// </summary>
        private void tick_timer_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            if (now.Subtract(lastFrameTime).TotalSeconds >= 1d / settings.FrameRate)
            {
                DisplayContainer.ResetAll();
                lastFrameTime = now;
                // An open context menu counts as activity and brings the cursor back.
                if (DisplayContextMenu.Visible)
                {
                    showMouseCursor();
                }
                // hide the mouse cursor after 5 seconds without movement
                if (!cursorHidden)
                {
                    // The cursor is hidden only after five idle seconds with no About box, context
                    // menu or modal dialog open, and only once until the mouse moves again.
                    if (now.Subtract(lastMouseActivity).TotalSeconds >= 5 && !aboutOpen && !DisplayContextMenu.Visible && !isModalDialogOpen)
                    {
                        cursorHidden = true;
                        Invoke(new MethodInvoker(Cursor.Hide));
                    }
                }
            }
        }

        #region FORM OPEN-CLOSE SECTION

        /// <summary>
        /// Records the new size in settings when the user finishes resizing; it is written to disk
        /// only by a later Save2. Invalidate(true) repaints the child panels as well.
        /// </summary>
        protected override void OnResizeEnd(EventArgs e)
        {
            Invalidate(true);
            settings.ScreenHeight = this.Height;
            settings.ScreenWidth = this.Width;
        }

        /// <summary>
        /// Repaints the form and its children on every resize step, not only at the end.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate(true);
        }
        #endregion FORM CLOSE SECTION

        #region TOOLSTRIP MENU

        /// <summary>
        /// Fullscreen is borderless, maximized and always topmost regardless of StayOnTop; leaving
        /// it restores the border from ShowBorder and topmost from StayOnTop. The choice is written
        /// to settings first so a later save keeps it.
        /// </summary>
        private void toggleFullscreen(bool fullScreen)
        {
            settings.Fullscreen = fullScreen;
            if (fullScreen)
            {
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
                TopMost = true; // fullscreen on top
                return;
            }
            FormBorderStyle = settings.ShowBorder ? FormBorderStyle.Sizable : FormBorderStyle.None;
            WindowState = FormWindowState.Normal;
            TopMost = settings.StayOnTop;
        }
        /// <summary>
        /// Bound to CheckedChanged, so it also runs when code sets FullscreenOption.Checked, as the
        /// constructor and optionTitlebarClick do.
        /// </summary>
        private void optionFullScreenClick(object sender, EventArgs e)
        {
            var checkbox = sender as ToolStripMenuItem;
            toggleFullscreen(checkbox.Checked);
        }

        /// <summary>
        /// Turns on anti-aliased text and high-quality smoothing only when HighQuality is set;
        /// otherwise the Graphics keeps its defaults.
        /// </summary>
        public void ApplyTextQuality(Graphics graphics)
        {
            if (settings.HighQuality)
            {
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            }
        }

        /// <summary>
        /// Drops topmost while the modal configuration form is open so it is not hidden behind this
        /// window, then restores it. Only OK applies the new settings, reconfigures the client,
        /// saves the layout and reapplies StayOnTop.
        /// </summary>
        private void configurationToolStripMenuItemClick(object sender, EventArgs e)
        {
            bool on_top = TopMost; // save current visibility
            TopMost = false; // set off top for the configuration window

            var config = new ConfigForm(settings);
            isModalDialogOpen = true;
            DialogResult dr = config.ShowDialog();
            isModalDialogOpen = false;
            TopMost = on_top; // restore visibility
            if (dr != DialogResult.OK)
            {
                return;
            }
            settings.ReadFromForm(config);

            client.Configure(settings);
            settings.Save2(Controls);

            TopMost = settings.StayOnTop;
            Invalidate(true);
        }


        private void quitToolStripMenuItemClick(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion TOOLSTRIP MENU

        //-----------------------------------
        // Arrow keys

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Key up goes through the same handler with a zero step, which clears the pending move
            // for that key.
            handleKeyDown(e, true);
            base.OnKeyUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            handleKeyDown(e, false);
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Turns a key into a pending step read by the 10 ms timer: 1 on key down, 9 with Shift, 0
        /// on key up. Arrows set top or left, numpad plus and minus set width, and the bracket keys
        /// set height. Multiply restores the active panel's height from its width and aspect ratio
        /// at once. Other keys stay unhandled for normal processing.
        /// </summary>
        private void handleKeyDown(KeyEventArgs e, bool keyUp)
        {
            int step = keyUp ? 0 : 1;
            if (e.Shift)
            {
                step *= 9;
            }
            bool handled = true;
            // Masking with Keys.KeyCode drops modifier bits, so Shift+Up still matches Up.
            switch (e.KeyCode & Keys.KeyCode)
            {
                case Keys.Up:
                    top = -step;
                    break;
                case Keys.Down:
                    top = step;
                    break;
                case Keys.Left:
                    left = -step;
                    break;
                case Keys.Right:
                    left = step;
                    break;
                case Keys.Subtract:
                    width = -step;
                    break;
                case Keys.Add:
                    width = step;
                    break;
                case Keys.OemOpenBrackets:
                    height = -step;
                    break;
                case Keys.OemCloseBrackets:
                    height = step;
                    break;
                case Keys.Multiply:
                    CockpitPanelBase panel = ActiveControl as CockpitPanelBase;
                    if (panel != null)
                    {
                        // E.g. width 400 and AspectRatio 1.6 give height 250.
                        panel.Height = (int)Math.Round(panel.Width / panel.AspectRatio);
                        Invalidate(true);
                    }
                    break;
                default:
                    handled = false;
                    break;
            }
            e.Handled = handled;
        }

        // resize the selected element and break
        private int width, height, top, left;
        /// <summary>
        /// Updates the title on every tick, then applies the pending steps from handleKeyDown to
        /// the active control, but only in edit mode and never to the background control.
        /// </summary>
        private void runReceiveMessageTimer_Tick(object sender, EventArgs e)
        {
            if (settings.ShowLoad)
            {
                // With ShowLoad on, the title shows the data-thread latency, the client timer
                // summary, the display load and the three standby rates.
                Text = String.Format(
                       "Net latency: {0:0.00}[{1}] ms (peak: {2:0.00} ms)  Display load: {3:0}%  Standby FPS: {4:0}/{5:0}/{6:0}",
                       averageLatency,
                       client.TimerSummary,
                       peakLatency,
                       Math.Round(displayLoad * 100),
                       Math.Round(standbyFps[0], 1),
                       Math.Round(standbyFps[1], 1),
                       Math.Round(standbyFps[2], 1));
            }
            else
            {
                // State 1 selects the demo title; the title is assigned only when it differs from
                // the current one.
                string new_text = DisplayContainer.State == 1 ? "EldaVo demo" : "EldaVo " + (settings.ShowFolderName ? folderName : "");
                if (Text != new_text)
                {
                    Text = new_text;
                }
            }


            // All steps zero means no key is held, so nothing moves.
            if (width == 0 && left == 0 && top == 0 && height == 0) return;

            if (ActiveControl == null || ActiveControl == animationPanel || !EditMode)
            {
                return;
            }


            if (width != 0)
            {
                // Width steps scale both sides at the current ratio: height grows by 4 per step
                // and width follows, e.g. 300x200 with a step of 1 becomes 306x204. Shrinking
                // stops once height is 100 or less.
                float aspectRatio = (float)ActiveControl.Width / ActiveControl.Height;
                if (ActiveControl.Height > 100 || width > 0)
                {
                    ActiveControl.Height = ActiveControl.Height + 4 * width;
                    ActiveControl.Width = (int)Math.Round(aspectRatio * ActiveControl.Height);
                }
            }
            if (height != 0)
            {
                // The bracket steps change only the width, by 4 px per step, so they alter the
                // ratio.
                ActiveControl.Width = ActiveControl.Width + 4 * height;
            }
            if (left != 0 || top != 0)
            {
                // Moves by the raw step, 1 px per tick or 9 with Shift.
                ActiveControl.Location = new Point(ActiveControl.Location.X + left, ActiveControl.Location.Y + top);
            }
            Invalidate();
        }

        /// <summary>
        /// Layout is saved on close only in edit mode; leaving edit mode through SetEditMode
        /// already saves it.
        /// </summary>
        private void DisplayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (EditMode)
            {
                settings.Save2(Controls);
            }
        }

        /// <summary>
        /// Draws only in edit mode with a focused control: clears the background, writes the panel
        /// name above the selection and frames it with a 5 px lime border. Outside edit mode
        /// nothing is drawn here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (ActiveControl != null && EditMode)
            {
                CockpitPanelBase indicator = ActiveControl as CockpitPanelBase;
                e.Graphics.Clear(EditMode ? Color.MidnightBlue : Color.Black);
                ApplyTextQuality(e.Graphics);
                if (indicator != null)
                {
                    // The label sits 5 px left of and 25 px above the panel's top-left corner.
                    e.Graphics.DrawString(indicator.PanelName, borderTextFont, Brushes.Lime, indicator.Location.X - 5, indicator.Location.Y - 25);
                }
                e.Graphics.DrawRectangle(new Pen(Color.Lime, 5), ActiveControl.Location.X, ActiveControl.Location.Y, ActiveControl.Width, ActiveControl.Height);
            }
        }

        /// <summary>
        /// Only positions right of and below -5000 are saved, so far off-screen coordinates such as
        /// those of a minimized window do not replace the stored location.
        /// </summary>
        private void DisplayForm_LocationChanged(object sender, EventArgs e)
        {
            if (Location.X > -5000 && Location.Y > -5000)
                settings.ScreenLocation = Location;
        }

        /// <summary>
        /// Bound to CheckedChanged, so it also runs when the constructor restores the check. A
        /// maximized window with its border removed is treated as fullscreen; setting
        /// FullscreenOption.Checked fires optionFullScreenClick, which applies it.
        /// </summary>
        private void optionTitlebarClick(object sender, EventArgs e)
        {
            var checkbox = sender as ToolStripMenuItem;
            settings.ShowBorder = checkbox.Checked;
            FormBorderStyle = checkbox.Checked ? FormBorderStyle.Sizable : FormBorderStyle.None;

            if(WindowState == FormWindowState.Maximized && !settings.ShowBorder)
            {
                settings.Fullscreen = true;
                FullscreenOption.Checked = true;
            }
        }

        /// <summary>
        /// Lets the user pick an image file, opens it once only to learn its pixel size, then
        /// creates and attaches an image panel from a new container element holding width, height
        /// and full path. Any failure, e.g. a file that is not an image, shows an error and adds
        /// nothing.
        /// </summary>
        private void add_AnimationPanel_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog();
            OpenFileDialog1.Title = "Select the image to load";
            OpenFileDialog1.Filter = "Images (*.jpg, *.bmp, *.png, *.gif)|*.jpg;*.bmp;*.png;*.gif|All files|*.*";

            OpenFileDialog1.RestoreDirectory = true;
            isModalDialogOpen = true;
            DialogResult dr = OpenFileDialog1.ShowDialog();
            isModalDialogOpen = false;

            if (dr != DialogResult.OK)
            {
                return;
            }

            try
            {
                int imageWidth, imageHeight;
                string imageName = OpenFileDialog1.FileName.Split('\\').Last();
                // The using block releases the file as soon as the size is known.
                using (Image image = Image.FromFile(OpenFileDialog1.FileName))
                {
                    imageWidth = image.Width;
                    imageHeight = image.Height;
                }
                new DisplayItem<ImageDisplay>("Image", imageName, Keys.None,
                    new XElement("container",
                        new XElement("width", imageWidth),
                        new XElement("height", imageHeight),
                        new XElement("image", OpenFileDialog1.FileName)),
                    menuItemImages, null, null, 1f).Attach(this);
            }
            catch
            {
                MessageBox.Show("Unable to load image", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Marks the About box as open so the cursor stays visible, and counts its closing as mouse
        /// activity so the five-second idle period restarts.
        /// </summary>
        private void aboutToolStripMenuItemClick(object sender, EventArgs e)
        {
            aboutOpen = true;
            Form aboutForm = new BeldaLor.AboutBox(PackageEnum.EldaVo, ProtocolData.version);
            aboutForm.TopMost = true;
            aboutForm.ShowDialog();
            aboutOpen = false;
            lastMouseActivity = DateTime.Now;
        }

        /// <summary>
        /// Close and Reset aspect ratio appear only when the menu opens over a panel; the panel is
        /// stored in the items' Tag for the click handlers.
        /// </summary>
        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ContextMenuStrip cms = (sender as ContextMenuStrip);
            if (cms == null) return;
            if (cms.SourceControl is CockpitPanelBase)
            {
                CockpitPanelBase panel = cms.SourceControl as CockpitPanelBase;
                closeToolStripMenuItem.Text = "Close " + panel.PanelName;
                closeSeparator.Visible = true;
                resetAspectRatioToolStripMenuItem.Visible = true;
                closeToolStripMenuItem.Visible = true;
                closeToolStripMenuItem.Tag = panel;
                resetAspectRatioToolStripMenuItem.Tag = cms.SourceControl;
                return;
            }
            closeSeparator.Visible = false;
            closeToolStripMenuItem.Visible = false;
            resetAspectRatioToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// Finds the container owning the panel and toggles it; the returned state becomes the
        /// check of its menu entry, keeping menu and display in step.
        /// </summary>
        private void eventCloseElementClick(object sender, EventArgs e)
        {
            CockpitPanelBase indicator = closeToolStripMenuItem.Tag as CockpitPanelBase;
            if (indicator == null) return;
            var menu_item_source = DisplayContainer.Containers.Where(item => item.Panel == indicator).FirstOrDefault();
            if (menu_item_source != null)
            {
                menu_item_source.MenuItem.Checked = menu_item_source.Toggle(this);
            }
        }

        /// <summary>
        /// Reads the panel from the Close item's Tag, which ContextMenu_Opening sets to the same
        /// control as this item's Tag, then sets height to width divided by AspectRatio.
        /// </summary>
        private void eventResetAspectRatioToolStripMenuItemClick(object sender, EventArgs e)
        {
            CockpitPanelBase aspectRatioControl = closeToolStripMenuItem.Tag as CockpitPanelBase;
            if (aspectRatioControl == null) return;
            aspectRatioControl.Height = (int)Math.Round(aspectRatioControl.Width / aspectRatioControl.AspectRatio);
            Invalidate(true);
        }

        #region setup mode
        /// <summary>
        /// Sets the edit mode of the displays as well as the frame.
        /// </summary>
        /// <param name="showSetup">frame and setup components visibility</param>
        public void SetEditMode(bool showSetup)
        {
            // Leaving edit mode saves the layout of all controls.
            EditMode = showSetup;
            DesktopDesignModeToolStripMenuItem.Checked = EditMode;

            DisplayContainer.SetAllInteractive(showSetup);

            Invalidate();
            if (!EditMode)
            {
                settings.Save2(Controls);
            }
        }

        private void setupDesignerMenuItemClick(object sender, EventArgs e)
        {
            SetEditMode(!EditMode);
        }

        /// <summary>
        /// Also bound to the Fullscreen item's Click, so switching fullscreen from the menu saves
        /// the layout.
        /// </summary>
        private void saveLayoutClick(object sender, EventArgs e)
        {
            settings.Save2(Controls);
        }

        #endregion

        /// <summary>
        /// Records each entity once in the pending list under its lock, but subscribes with the
        /// client on every call. Calls made before the constructor creates the client only record
        /// the entity.
        /// </summary>
        internal void AddEntity(GlobalEntityId entityId)
        {
            lock (pendingEntities)
            {
                if (!pendingEntities.Contains(entityId))
                {
                    pendingEntities.Add(entityId);
                }
            }
            if (client != null)
            {
                client.SubscribeEntity(entityId);
            }
        }

        /// <summary>
        /// Builds the context menu tree and wires its handlers. Overhead, Classic, FPT and
        /// Indicators start hidden until server data enables them. KeyPreview lets the form see
        /// keys before the focused panel, which the keyboard editing relies on. The frame timer is
        /// created here without an interval; the constructor sets it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayForm));
            this.DisplayContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DesktopDesignModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DisplaysMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.staticMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemMIP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemOverhead = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemStandby = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemClassic = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFPT = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemIndicators = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemImages = new System.Windows.Forms.ToolStripMenuItem();
            this.newImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.FullscreenOption = new System.Windows.Forms.ToolStripMenuItem();
            this.optionTitlebar = new System.Windows.Forms.ToolStripMenuItem();
            this.closeSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.resetAspectRatioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.statusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serverConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tick_timer = new System.Windows.Forms.Timer(this.components);
            this.DisplayContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.DisplayContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.DisplayContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configurationToolStripMenuItem,
            this.DesktopDesignModeToolStripMenuItem,
            this.DisplaysMenu,
            this.toolStripSeparator4,
            this.FullscreenOption,
            this.optionTitlebar,
            this.closeSeparator,
            this.resetAspectRatioToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripSeparator2,
            this.statusToolStripMenuItem,
            this.toolStripSeparator1,
            this.quitToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.DisplayContextMenu.Name = "contextMenuStrip1";
            this.DisplayContextMenu.Size = new System.Drawing.Size(245, 268);
            this.DisplayContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.configurationToolStripMenuItem.Text = "Configuration";
            this.configurationToolStripMenuItem.Click += new System.EventHandler(this.configurationToolStripMenuItemClick);
            // 
            // setupModeToolStripMenuItem
            // 
            this.DesktopDesignModeToolStripMenuItem.Name = "setupModeToolStripMenuItem";
            this.DesktopDesignModeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.DesktopDesignModeToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.DesktopDesignModeToolStripMenuItem.Text = "Display Setup mode";
            this.DesktopDesignModeToolStripMenuItem.Click += new System.EventHandler(this.setupDesignerMenuItemClick);
            // 
            // displaysToolStripMenuItem
            // 
            this.DisplaysMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.staticMenuItem,
            this.menuItemMIP,
            this.menuItemOverhead,
            this.menuItemStandby,
            this.menuItemClassic,
            this.menuItemFPT,
            this.menuItemIndicators,
            this.menuItemImages});
            this.DisplaysMenu.Name = "displaysToolStripMenuItem";
            this.DisplaysMenu.Size = new System.Drawing.Size(244, 24);
            this.DisplaysMenu.Text = "Displays";
            // 
            // staticToolStripMenuItem
            // 
            this.staticMenuItem.Name = "staticToolStripMenuItem";
            this.staticMenuItem.Size = new System.Drawing.Size(149, 26);
            this.staticMenuItem.Text = "Static";
            // 
            // mIPToolStripMenuItem
            // 
            this.menuItemMIP.Name = "mIPToolStripMenuItem";
            this.menuItemMIP.Size = new System.Drawing.Size(149, 26);
            this.menuItemMIP.Text = "MIP";
            // 
            // overheadToolStripMenuItem
            // 
            this.menuItemOverhead.Name = "overheadToolStripMenuItem";
            this.menuItemOverhead.Size = new System.Drawing.Size(149, 26);
            this.menuItemOverhead.Text = "Overhead";
            this.menuItemOverhead.Visible = false;
            // 
            // standbyToolStripMenuItem
            // 
            this.menuItemStandby.Name = "standbyToolStripMenuItem";
            this.menuItemStandby.Size = new System.Drawing.Size(149, 26);
            this.menuItemStandby.Text = "Standby";
            // 
            // classicToolStripMenuItem
            // 
            this.menuItemClassic.Name = "classicToolStripMenuItem";
            this.menuItemClassic.Size = new System.Drawing.Size(149, 26);
            this.menuItemClassic.Text = "Classic";
            this.menuItemClassic.Visible = false;
            // 
            // fPTToolStripMenuItem
            // 
            this.menuItemFPT.Name = "fPTToolStripMenuItem";
            this.menuItemFPT.Size = new System.Drawing.Size(149, 26);
            this.menuItemFPT.Text = "FPT";
            this.menuItemFPT.Visible = false;
            // 
            // indicatorsToolStripMenuItem
            // 
            this.menuItemIndicators.Name = "indicatorsToolStripMenuItem";
            this.menuItemIndicators.Size = new System.Drawing.Size(149, 26);
            this.menuItemIndicators.Text = "Indicators";
            this.menuItemIndicators.Visible = false;
            // 
            // imagesToolStripMenuItem
            // 
            this.menuItemImages.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newImageToolStripMenuItem,
            this.toolStripSeparator3});
            this.menuItemImages.Name = "imagesToolStripMenuItem";
            this.menuItemImages.Size = new System.Drawing.Size(149, 26);
            this.menuItemImages.Text = "Images";
            // 
            // newToolStripMenuItem
            // 
            this.newImageToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newImageToolStripMenuItem.Size = new System.Drawing.Size(134, 26);
            this.newImageToolStripMenuItem.Text = "<New>";
            this.newImageToolStripMenuItem.Click += new System.EventHandler(this.add_AnimationPanel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(131, 6);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(241, 6);
            // 
            // optionFullScreen
            // 
            this.FullscreenOption.CheckOnClick = true;
            this.FullscreenOption.Name = "optionFullScreen";
            this.FullscreenOption.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.FullscreenOption.Size = new System.Drawing.Size(244, 24);
            this.FullscreenOption.Text = "Fullscreen";
            this.FullscreenOption.CheckedChanged += new System.EventHandler(this.optionFullScreenClick);
            this.FullscreenOption.Click += new System.EventHandler(this.saveLayoutClick);
            // 
            // optionTitlebar
            // 
            this.optionTitlebar.CheckOnClick = true;
            this.optionTitlebar.Name = "optionTitlebar";
            this.optionTitlebar.Size = new System.Drawing.Size(244, 24);
            this.optionTitlebar.Text = "Titlebar";
            this.optionTitlebar.CheckedChanged += new System.EventHandler(this.optionTitlebarClick);
            // 
            // closeSeparator
            // 
            this.closeSeparator.Name = "closeSeparator";
            this.closeSeparator.Size = new System.Drawing.Size(241, 6);
            // 
            // resetAspectRatioToolStripMenuItem
            // 
            this.resetAspectRatioToolStripMenuItem.Name = "resetAspectRatioToolStripMenuItem";
            this.resetAspectRatioToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.resetAspectRatioToolStripMenuItem.Text = "Reset aspect ratio";
            this.resetAspectRatioToolStripMenuItem.Click += new System.EventHandler(this.eventResetAspectRatioToolStripMenuItemClick);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.eventCloseElementClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(241, 6);
            // 
            // statusToolStripMenuItem
            // 
            this.statusToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.serverConnectionToolStripMenuItem});
            this.statusToolStripMenuItem.Name = "statusToolStripMenuItem";
            this.statusToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.statusToolStripMenuItem.Text = "Status";
            // 
            // serverConnectionToolStripMenuItem
            // 
            this.serverConnectionToolStripMenuItem.Name = "serverConnectionToolStripMenuItem";
            this.serverConnectionToolStripMenuItem.Size = new System.Drawing.Size(202, 26);
            this.serverConnectionToolStripMenuItem.Text = "Server connection";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(241, 6);
            // 
            // quitToolStripMenuItem
            // 
            this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
            this.quitToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.quitToolStripMenuItem.Text = "Quit";
            this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItemClick);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(244, 24);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItemClick);
            // 
            // tick_timer
            // 
            this.tick_timer.Tick += new System.EventHandler(this.tick_timer_Tick);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1621, 767);
            this.ContextMenuStrip = this.DisplayContextMenu;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "Form1";
            this.Text = "ZenreVio Display";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DisplayForm_FormClosing);
            this.LocationChanged += new System.EventHandler(this.DisplayForm_LocationChanged);
            this.DisplayContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

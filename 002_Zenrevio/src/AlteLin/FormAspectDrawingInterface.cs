/*
 * Abstract base for a render window that draws frames and talks to a remote session through a
 * SessionLink. The constructor records itself as the static Instance and loads AppSettings and
 * display colours. It then chooses hardware rendering or WinForms double buffering and opens the
 * session link for the package the subclass reports. Subclasses build the menu and may hook
 * OnPreRender and OnPostRender, and remote paint requests are routed into PaintFrame.
 */
using SharpDX.Windows;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using EldaVo;
using ObdeTro;
using BeldaLor;
using System.Windows.Forms;

namespace AlteLin
{
    internal abstract partial class FormAspectDrawingInterface : RenderForm, IRemotePainter
    {
        protected ToolStripMenuItem ViewMenuItem;
        protected ToolStripMenuItem ToolsMenuItem;
        protected ToolStripMenuItem HelpMenuItem;
        protected ToolStripMenuItem OptionsMenuItem;
        protected ToolStripMenuItem DisplayMenuItem;
        protected ToolStripMenuItem ExitMenuItem;
        protected ToolStripSeparator MenuSeparator;
        protected ToolStripMenuItem ResetMenuItem;
        protected ToolStripMenuItem AboutMenuItem;
        private Dictionary<CockpitSetupItemsEnum, int> cockpitItemCounts;

        private int selectedIndex;
        private bool isRefreshing;
        private bool isPaused;
        private static SharedState sharedState;
        private static FormAspectDrawingInterface currentInstance;
        private bool isInitialized;
        private bool isLoaded;
        private bool useBufferedPaint;
        private WindowRenderer lastInput;
        private LayerRenderer activeView;
        private Timer2 frameTimer;
        private Timer2 refreshTimer;
        public static bool IsCompositionEnabled;
        private double pitchAngle;
        private double rollAngle;
        private double yawAngle;
        private SessionLink sessionLink;
        protected bool[] buttonStates;
        private string applicationFolderName;
        private bool isFullScreen;
        private int panelWidth;
        private int panelHeight;
        private int offsetX;
        private int offsetY;
        private Point lastMousePosition;
        public AppSettings startupConfig;
        public PanelCallbackBase runtimeOptions;
        public ContextMenuStrip contextMenu;
        private double sideSlipAngle;
        public bool isMaximized;

        /// <summary>
        /// Windows DWM query: the return value is an HRESULT and the composition state comes back
        /// through the out parameter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("dwmapi.dll", EntryPoint = "DwmIsCompositionEnabled")]
        private static extern int DwmIsCompositionEnabled(
          [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Bool)] out bool enabled);

        protected abstract void OnBuildMenu();
        protected abstract PackageEnum GetPackage();

        /// <summary>
        /// Static, so one value is shared by every form of this type; only subclasses may replace
        /// it.
        /// </summary>
        public static SharedState SharedStateProperty
        {
            get { return sharedState; }
            protected set { sharedState = value; }
        }

        /// <summary>
        /// Each constructor overwrites this, so it holds the most recently constructed form.
        /// </summary>
        public static FormAspectDrawingInterface Instance
        {
            get { return currentInstance; }
            protected set { currentInstance = value; }
        }

        public WindowRenderer LastInput
        {
            get { return lastInput; }
            set { lastInput = value; }
        }

        public LayerRenderer ActiveView
        {
            get { return activeView; }
            set { activeView = value; }
        }

        private Stopwatch frameStopwatch = Stopwatch.StartNew();
        private Stopwatch refreshStopwatch = Stopwatch.StartNew();

        private readonly TimedFlag refreshThrottle = new TimedFlag(TimeSpan.FromSeconds(1d));
        private Control hostControl = new Control();
        private SelectorState labelFont = new SelectorState("Tahoma", 20f, FontSizeUnit.Pixel);

        public double[] axisValues = new double[3];

        public List<GlobalEntityId> entityIds = new List<GlobalEntityId>();

        /// <summary>
        /// GetPackage is called from this base constructor, so the subclass override runs before
        /// the subclass constructor body and must not depend on fields that body sets.
        /// </summary>
        public FormAspectDrawingInterface()
        {
            Instance = this;
            applicationFolderName = Directory.GetParent(Application.ExecutablePath).Name;
            applicationFolderName = applicationFolderName ?? "";
            try
            {
                // Setting the priority boost can throw, for example without sufficient rights; the
                // exception is swallowed so startup continues without the boost.
                Process.GetCurrentProcess().PriorityBoostEnabled = true;
            }
            catch { }
            MouseMove += OnMouseMove;
            hostControl.ContextMenuStrip = contextMenu;
            Controls.Add(hostControl);
            BackColor = Color.Black;
            startupConfig = AppSettings.Load();
            DisplayColor.load(startupConfig.Document);
            // Hardware rendering needs both the setting and renderer support; with UseDirectX true
            // on an unsupported machine this is false and painting falls back to GDI.
            useBufferedPaint = startupConfig.UseDirectX && WindowRenderer.IsSupported();
            // Double buffering is switched off when the hardware renderer is used and on
            // otherwise.
            DoubleBuffered = !useBufferedPaint;
            BaseWidget.UseHardwareRendering = useBufferedPaint;
            // Built last because it reads host and port from startupConfig, loaded above, and
            // passes the protocol version.
            sessionLink = new SessionLink(GetPackage(), startupConfig.Host, startupConfig.Port, ObdeTro.ProtocolData.version);
        }

        /// <summary>
        /// Empty hook for subclasses to override.
        /// </summary>
        protected virtual void OnPreRender() { }

        protected virtual void OnPostRender() { }

        protected void OnExitClick(object sender, EventArgs e) => Application.Exit();

        /// <summary>
        /// IRemotePainter entry point; it hands the drawing context straight to PaintFrame.
        /// </summary>
        public void RemotePaint(IDrawingContext drawingState) => PaintFrame(drawingState);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using ValraTro.Properties;
using ObdeTro;
using System.Media;
using System.Text.RegularExpressions;

namespace Dispatch
{
    /** This user control object represents one instance of the CDU
     */
    partial class CduKeypadControl : UserControl {
        private bool isCaptainSide = false;
        private Image keyboardImage = null;   // To retrieve CDU pre-defined graphics elements
        private MenuPanel menuPanel = null;
        private bool isControlPressed = false; // TRUE when 'Control' is pressed
        public System.Windows.Forms.Timer refreshTimer;
        private int lightCounter = 0; // Light indication counter
        private DateTime lastRefresh = DateTime.Now;
        static private Dictionary<ClickSound, SoundPlayer> clickSounds;
        private bool clickSoundEnabled = false; // TRUE to make click sound on button push
        private bool isDebuggingUi = false; // TRUE when debugging the UI
        private Point debugClickPoint; // Point where the user clicks the UI with debugging mode active
        private float debugScale = 0; // Scrapper value for debugging UI

        [DllImport("user32.dll")]
        static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, int dwExtraInfo);

        private bool ShowFps {
            get { return CduForm.Display.ShowFpsEnabled; }
        }

        private Brush smallTextBrush = new SolidBrush(CduForm.Display.Options.SmallTextColor); // Brush with color for small text
        private Brush largeTextBrush = new SolidBrush(CduForm.Display.Options.LargeTextColor); // Brush with color for big text
        private Brush cyanBrush = new SolidBrush(Color.Cyan); // Brush for blocks in pages menu
        private Brush paleGreenBrush = new SolidBrush(Color.PaleGreen); // Brush for blocks in pages menu
        private Brush magentaBrush = new SolidBrush(Color.Magenta); // Brush for blocks in pages menu
        private Brush redBrush = new SolidBrush(Color.Red); // Brush for blocks in pages menu
        private Brush blueBrush = new SolidBrush(Color.Blue); // Brush for blocks in pages menu
        private Brush orangeBrush = new SolidBrush(Color.Orange); // Brush for blocks in pages menu
        private Brush strikeBrush = new SolidBrush(Color.Black); // Brush with color for a 'strike' font text
        /// <summary>
        /// Keyed by rectangle, so adding a second key with an identical rectangle replaces the
        /// first instead of adding another.
        /// </summary>
        private Dictionary<RectangleF, CDUKey> keyAreas = new Dictionary<RectangleF, CDUKey>(); // Ranges for each key in the CDU
        private DateTime lastKeyTime = DateTime.Now; // Time since last key push reception.
        private Pen highlightPen = new Pen(Color.Yellow, 2.0f);
        private Timer keyScanTimer = new Timer();
        /** Create a user control in 'home' state
         * @param panel common logic object
         * @param captainSide TRUE for the captain's side CDU
         */
        public CduKeypadControl(MenuPanel panel, bool captainSide) {
            DoubleBuffered = true;
            SetRenderFlags(true, captainSide);
            menuPanel = panel;
            isCaptainSide = captainSide;
            // A failure loading the picture is swallowed and keyboardImage stays null, so drawing
            // code must allow for a missing image.
            try {
              keyboardImage = CduForm.Display.Options.isPowerOn ? Resources2.AltKeyImage : Resources2.KeyImage;
            } catch {}
            // Load sounds
            clickSounds = new Dictionary<ClickSound, SoundPlayer> ();
            // Relative paths resolve against the process working directory, not the executable
            // folder.
            clickSounds [ClickSound.clickIn] = new SoundPlayer ("audio\\push1.wav");
            clickSounds [ClickSound.clickOut] = new SoundPlayer ("audio\\push2.wav");
            // All notifications updates the user interface
            panel.Opened += new MenuPanel.ChangeHandler(HandleDeviceUpdate);
            panel.Closed += new MenuPanel.ChangeHandler(HandleDeviceUpdate);
            panel.Changed  += new MenuPanel.ChangeHandler(HandleDeviceUpdate);
            panel.Scrolled  += new MenuPanel.ChangeHandler(HandleDeviceUpdate);
            panel.Scrolled  += new MenuPanel.ChangeHandler(UpdateLayout);
            panel.Refreshed += new MenuPanel.ChangeHandler(UpdateLayout);
            panel.Changed  += new MenuPanel.ChangeHandler(UpdateLayout);
            Initialize();
            // Create keyboard labels
            for (int i = 0; i < 26; ++i) {
              int y = i / 5;
              int x2 = i % 5;
              // Five letter keys per row, 10 units apart, rows 6.6 apart; e.g. 'H' (i=7) sits in
              // row 1, column 2 at (60, 64.0). 'Z' (i=25) starts a sixth row alone at (40, 90.4),
              // level with the space, DEL, slash and CLEAR row.
              keyAreas[new RectangleF(40 + 10 * x2, 57.4f + 6.6f * y, 7.2f, 5)] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, (char)('A' + i));
            }
            for (int i = 0; i < 9; ++i) {
              int y = i / 3;
              int x2 = i % 3;
              // Three digit keys per row, 9 units apart; '1' is at (12.2, 70.6) and '9' at (30.2,
              // 83.8). The row below holds '.', '0' and '-'.
              keyAreas[new RectangleF(12.2f + 9 * x2, 70.6f + 6.6f * y, 6.2f, 5)] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, (char)('1' + i));
            }
            keyAreas[new RectangleF(12.2f,  90.6f, 6.2f, 5)] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '.');
            keyAreas[new RectangleF(21.2f,  90.6f, 6.2f, 5)] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '0');
            keyAreas[new RectangleF(30.2f,  90.6f, 6.2f, 5)] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '-');
            keyAreas[new RectangleF(50,     90.6f, 7.2f, 5)] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, ' ');
            keyAreas[new RectangleF(60,     90.6f, 7.2f, 5)] = new CDUKey(CDUKey.CDUKeyEnum.DEL);
            keyAreas[new RectangleF(70,     90.6f, 7.2f, 5)] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '/');
            keyAreas[new RectangleF(80,     90.6f, 7.2f, 5)] = new CDUKey(CDUKey.CDUKeyEnum.CLEAR);
            // Runs after keyAreas is filled so the layout covers every key.
            UpdateLayout();
            // Timer to refresh the UI every second even if there was no notification from the CDU logic
            refreshTimer = new Timer ();
            refreshTimer.Tick += new EventHandler (OnRefreshTick);
            refreshTimer.Interval = 1000;
            refreshTimer.Start ();
            keyScanTimer.Tick += new EventHandler (OnKeyScanTick);
            // This timer is given its interval but is not started in the constructor.
            keyScanTimer.Interval = 3000;
        }

        /** Removes the tag codes like [x] or [/x] from its input.
        * @param line A line of color-coded text
        */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string StripTags(string line) {
          // Removes only tags holding exactly one word character: "[c]ABC[/c]" becomes "ABC",
          // while "[cy]" or "[]" stay in the text.
          return Regex.Replace(line, @"\[\/?\w\]", "");
        }

        /** Forces the UI to refresh itself every time the refresh timer fires */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnRefreshTick(object sender, EventArgs e) {
          RefreshView();
        }

        enum ClickSound {
          clickIn,
          clickOut
        };
       }
}

namespace ValraTro.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.6.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        /// <summary>
        /// Synchronized wraps the settings so the single shared instance can be read from several
        /// threads.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(Synchronized(new Settings())));
        
        public static Settings Default {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return defaultInstance;
            }
        }
    }
}

namespace Dispatch
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    partial class Resources2 {
        
        private static global::System.Resources.ResourceManager resourceManager;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Resources2() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return resourceCulture;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                resourceCulture = value;
            }
        }
    }
}

/*
 * Bridges an MCP switch board to an external FDS-GLARE controller window through registered
 * Windows messages. The constructor registers four message names and fills lookup tables between
 * FDS-GLARE numeric IDs and switch-board modes and controls. It then subscribes to the board's
 * change events and pushes each display item's current state once through OnChange. If the
 * controller window exists, it is asked to rescan its switches. Of the ISwitchable members here,
 * IsEnabled reports true, TryToggle returns null, and the others do nothing.
 */
namespace AlteLin
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Module that links the FDS-GLARE controller to the MCP switch state through window messages
    /// </summary>
    internal partial class WindowMessageBridge : ISwitchable
    {
        /// <summary>
        /// RegisterWindowMessage returns the same ID for the same string to every process in the
        /// session, so both sides agree on message numbers without hard-coding them; a value of
        /// zero means registration failed.
        /// </summary>
        private uint wmKey;
        private uint wmSetLed;
        private uint wmSetDisplayAtom;
        private uint wmRescanSwitches;
        private bool switchState;
        /// <summary>
        /// Taken from the panel once in the constructor; all event subscriptions are made on this
        /// instance.
        /// </summary>
        private McpSwitchBoard mcpSwitches;

        /// <summary>
        /// Short label identifying this module to callers of ISwitchable.
        /// </summary>
        public string Description() => "FDS";

        /// <summary>
        /// CharSet.Auto binds to the Unicode entry point on current Windows, and SetLastError lets
        /// Marshal.GetLastWin32Error report why a call failed.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr SendMessage(IntPtr hwnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// A global atom turns a string into a 16-bit number that fits in a message parameter; the
        /// atom table is reference counted, so each add needs a matching GlobalDeleteAtom or the
        /// entry stays until logoff.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern ushort GlobalAddAtom(string lpString);

        [DllImport("Kernel32.dll", SetLastError = true, ExactSpelling = true)]
        private static extern ushort GlobalDeleteAtom(ushort nAtom);

        /// <summary>
        /// Mapping of FDS-GLARE IDs to autopilot modes
        /// </summary>
        private Dictionary<int, McpSwitchBoard.AutopilotMode> displayObjectMapping = new Dictionary<int, McpSwitchBoard.AutopilotMode>();
        /// <summary>
        /// Keys 69 to 86 (80 absent) map to the same controls, in the same order, as dataMapping's
        /// keys 405 to 422, a fixed offset of 336: 69 + 336 = 405 gives BaroInch in both, and 86 +
        /// 336 = 422 gives Std.
        /// </summary>
        private Dictionary<int, McpSwitchBoard.ControlId> displayObjectMappingNumeric = new Dictionary<int, McpSwitchBoard.ControlId>();

        /// <summary>
        /// Mapping of the SWITCH IDs for FDS-GLARE to autopilot modes
        /// </summary>
        private Dictionary<int, McpSwitchBoard.AutopilotMode> switchMapping = new Dictionary<int, McpSwitchBoard.AutopilotMode>();

        /// <summary>
        /// Autopilot mode -> FDS LED/State mapping
        /// </summary>
        private Dictionary<McpSwitchBoard.AutopilotMode, int> outputObjectMapping = new Dictionary<McpSwitchBoard.AutopilotMode, int>();

        /// <summary>
        /// None of these values appears among the LED IDs in outputObjectMapping, so the two sets
        /// cannot collide.
        /// </summary>
        private int[] virtualButtons = { 197, 198, 200, 216, 217, 218, 219, 220, 221, 222, 223, 224, 225, 226, 1001, 1002, 1003, 1004, 1005, 1006, 1007, 2001, 2002, 2003, 2004, 2005, 2006, 2007 };

        /// <summary>
        /// Second range of FDS-GLARE IDs mapped to display controls
        /// </summary>
        private Dictionary<int, McpSwitchBoard.ControlId> dataMapping = new Dictionary<int, McpSwitchBoard.ControlId>();

        /// <summary>
        /// One timestamp queue per display item; the constructor leaves the dictionary empty.
        /// </summary>
        private Dictionary<McpSwitchBoard.DisplayId, System.Collections.Generic.Queue<DateTime>> _inboundSweepEvents = new Dictionary<McpSwitchBoard.DisplayId, System.Collections.Generic.Queue<DateTime>>();


        public WindowMessageBridge(AutopilotPanel j)
        {
            // The panel argument must be non-null, since its McpSwitches property is read here.
            this.mcpSwitches = j.McpSwitches;
            this.wmKey = RegisterWindowMessage("GALBERIA-KEY");
            this.wmSetLed = RegisterWindowMessage("FDS-GLARE-SETLED");
            this.wmSetDisplayAtom = RegisterWindowMessage("FDS-GLARE-SETDISPLAY-ATOM");
            this.wmRescanSwitches = RegisterWindowMessage("FDS-GLARE-RESCAN-SWITCHES");

            // Mapping to FDS_GLARE SWITCH IDs.
            switchMapping[2] = McpSwitchBoard.AutopilotMode.Fd1;
            switchMapping[3] = McpSwitchBoard.AutopilotMode.At;
            switchMapping[22] = McpSwitchBoard.AutopilotMode.DISENGAGE;
            switchMapping[25] = McpSwitchBoard.AutopilotMode.Fd2;

            // Switch IDs 2, 3, 22 and 25 are disjoint from the keys below, so an incoming ID
            // matches at most one of the two tables; 11 is in neither.
            displayObjectMapping[4] = McpSwitchBoard.AutopilotMode.N1;
            displayObjectMapping[5] = McpSwitchBoard.AutopilotMode.SPEED;
            displayObjectMapping[6] = McpSwitchBoard.AutopilotMode.Co;
            // IDs 7 and 8 both map to SPEEDINTERVENTION, as 16 and 18 both map to ALTINTERVENTION,
            // so this table is many-to-one and cannot be inverted without losing keys.
            displayObjectMapping[7] = McpSwitchBoard.AutopilotMode.SPEEDINTERVENTION;
            displayObjectMapping[8] = McpSwitchBoard.AutopilotMode.SPEEDINTERVENTION;
            displayObjectMapping[9] = McpSwitchBoard.AutopilotMode.Vnav;
            displayObjectMapping[10] = McpSwitchBoard.AutopilotMode.LVLCHANGE;
            displayObjectMapping[12] = McpSwitchBoard.AutopilotMode.HEADINGSEL;
            displayObjectMapping[13] = McpSwitchBoard.AutopilotMode.Lnav;
            displayObjectMapping[14] = McpSwitchBoard.AutopilotMode.VORLOC;
            displayObjectMapping[15] = McpSwitchBoard.AutopilotMode.APPROACH;
            displayObjectMapping[16] = McpSwitchBoard.AutopilotMode.ALTINTERVENTION;
            displayObjectMapping[17] = McpSwitchBoard.AutopilotMode.ALTHOLD;
            displayObjectMapping[18] = McpSwitchBoard.AutopilotMode.ALTINTERVENTION;
            displayObjectMapping[19] = McpSwitchBoard.AutopilotMode.VERTICALSPEED;
            displayObjectMapping[20] = McpSwitchBoard.AutopilotMode.CMD1;
            displayObjectMapping[21] = McpSwitchBoard.AutopilotMode.Cws1;
            displayObjectMapping[23] = McpSwitchBoard.AutopilotMode.CMD2;
            displayObjectMapping[24] = McpSwitchBoard.AutopilotMode.Cws2;

            displayObjectMappingNumeric[69] = McpSwitchBoard.ControlId.BaroInch;
            displayObjectMappingNumeric[70] = McpSwitchBoard.ControlId.BaroHPA;
            displayObjectMappingNumeric[71] = McpSwitchBoard.ControlId.MinimumsRadio;
            displayObjectMappingNumeric[72] = McpSwitchBoard.ControlId.MinimumsBaro;
            displayObjectMappingNumeric[73] = McpSwitchBoard.ControlId.Wxr;
            displayObjectMappingNumeric[74] = McpSwitchBoard.ControlId.Stations;
            displayObjectMappingNumeric[75] = McpSwitchBoard.ControlId.Waypoints;
            displayObjectMappingNumeric[76] = McpSwitchBoard.ControlId.Airports;
            displayObjectMappingNumeric[77] = McpSwitchBoard.ControlId.Data;
            displayObjectMappingNumeric[78] = McpSwitchBoard.ControlId.Pos;
            displayObjectMappingNumeric[79] = McpSwitchBoard.ControlId.Terrain;
            displayObjectMappingNumeric[81] = McpSwitchBoard.ControlId.Fpv;
            displayObjectMappingNumeric[82] = McpSwitchBoard.ControlId.Meters;
            displayObjectMappingNumeric[83] = McpSwitchBoard.ControlId.Zoom;
            displayObjectMappingNumeric[84] = McpSwitchBoard.ControlId.Traffic;
            displayObjectMappingNumeric[85] = McpSwitchBoard.ControlId.MinimumsReset;
            displayObjectMappingNumeric[86] = McpSwitchBoard.ControlId.Std;

            dataMapping[405] = McpSwitchBoard.ControlId.BaroInch;
            dataMapping[406] = McpSwitchBoard.ControlId.BaroHPA;
            dataMapping[407] = McpSwitchBoard.ControlId.MinimumsRadio;
            dataMapping[408] = McpSwitchBoard.ControlId.MinimumsBaro;
            dataMapping[409] = McpSwitchBoard.ControlId.Wxr;
            dataMapping[410] = McpSwitchBoard.ControlId.Stations;
            dataMapping[411] = McpSwitchBoard.ControlId.Waypoints;
            dataMapping[412] = McpSwitchBoard.ControlId.Airports;
            dataMapping[413] = McpSwitchBoard.ControlId.Data;
            dataMapping[414] = McpSwitchBoard.ControlId.Pos;
            dataMapping[415] = McpSwitchBoard.ControlId.Terrain;
            dataMapping[417] = McpSwitchBoard.ControlId.Fpv;
            dataMapping[418] = McpSwitchBoard.ControlId.Meters;
            dataMapping[419] = McpSwitchBoard.ControlId.Zoom;
            dataMapping[420] = McpSwitchBoard.ControlId.Traffic;
            dataMapping[421] = McpSwitchBoard.ControlId.MinimumsReset;
            dataMapping[422] = McpSwitchBoard.ControlId.Std;

            // This table runs from mode to LED ID. FccMa1 and FccMa2 appear only here, while Fd1,
            // Fd2, DISENGAGE, Co, SPEEDINTERVENTION and ALTINTERVENTION have no entry, so a plain
            // indexer lookup for those modes throws KeyNotFoundException.
            outputObjectMapping[McpSwitchBoard.AutopilotMode.FccMa1] = 193;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.At] = 194;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.N1] = 195;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.SPEED] = 196;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.Vnav] = 199;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.FccMa2] = 215;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.LVLCHANGE] = 201;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.HEADINGSEL] = 202;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.Lnav] = 203;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.VORLOC] = 204;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.APPROACH] = 205;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.ALTHOLD] = 206;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.VERTICALSPEED] = 207;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.CMD1] = 210;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.CMD2] = 211;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.Cws1] = 212;
            outputObjectMapping[McpSwitchBoard.AutopilotMode.Cws2] = 213;

            // Subscribing after every table is filled means a handler that fires at once already
            // finds complete mappings; three events share OnChange, so it must have overloads or a
            // signature matching each delegate.
            mcpSwitches.KeyStateChanged += OnChange;
            mcpSwitches.DisplayValueChanged += OnChange;
            mcpSwitches.DisplayInhibitChanged += OnChange;
            // Switch state changes go to a separate handler rather than OnChange.
            mcpSwitches.SwitchStateChanged += OnGlideSlopeUpdated;

            // Push the current state of every display item
            foreach (McpSwitchBoard.DisplayId data in Enum.GetValues(typeof(McpSwitchBoard.DisplayId)))
            {
                // True when the item is not active, i.e. inhibited; it is sent with the current
                // value so the controller mirrors the board before any change event arrives.
                bool l = !mcpSwitches.IsDisplayActive(data);
                OnChange(data, l, mcpSwitches.GetDisplayValue(data));
            }

            // FindWindow needs an exact class and title match and returns IntPtr.Zero when the
            // controller is not running, in which case the rescan request is skipped.
            var m = FindWindow("TEKWorx Limited", "FDS-GLARE Controller");
            if (m != IntPtr.Zero)
                SendMessage(m, this.wmRescanSwitches, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Returns the value unchanged for every display item, e.g. (any id, 1250) yields 1250;
        /// NoInlining keeps it a distinct call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int overrideValueCase(McpSwitchBoard.DisplayId j, int k)
        {
            return k;
        }

        /// <summary>
        /// Both arguments are ignored and no connection state is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Connect(AutopilotPanel j, RemoteClient k)
        {
        }

        /// <summary>
        /// Does nothing with the context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Disconnect(ConnectionContext j)
        {
        }

        /// <summary>
        /// Reports true regardless of any earlier SetEnabled or Disable call, since both of those
        /// are empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEnabled()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Disable()
        {
        }

        /// <summary>
        /// The flag is ignored, so IsEnabled keeps returning true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEnabled(bool j)
        {
        }

        /// <summary>
        /// Returns null for either input, so callers never receive a new toggle state from this
        /// module.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool? TryToggle(bool j)
        {
            return null;
        }
    }
}

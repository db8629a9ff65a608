/*
 * Exposes DirectInput joysticks to the program as a hardware provider and panel view. The private
 * constructor stores the bridge, creates the DirectInput interface and runs Initialize. It then
 * starts EnumerateDevices on a background thread and asks the bridge to refresh, so that refresh
 * can run while enumeration is still going. The indicator, output, power, backlight, color-map and
 * shutdown calls have no effect in this class.
 */
using CyvoTor;
using SharpDX.DirectInput;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using static AlteLin.JoystickDefinition;

namespace AlteLin
{
    partial class DirectInputHandler : IPanelView, IHardwareProvider
    {
        public const string HardwareKey = "directinput";

        private SharpDX.DirectInput.DirectInput _directInput;
        private Dictionary<string, SharpDX.DirectInput.Joystick> _joysticks = new Dictionary<string, SharpDX.DirectInput.Joystick>();
        private List<HardwareEntry> _hardwareEntries = new List<HardwareEntry>();
        private List<SharpDX.DirectInput.Device> _devices = new List<SharpDX.DirectInput.Device>();
        private System.Windows.Forms.TreeNode _enumeratingNode = new System.Windows.Forms.TreeNode("Enumerating");
        private Dictionary<string, bool[]> _buttonStates = new Dictionary<string, bool[]>();

        /// <summary>
        /// Static, so every instance in the process shares this flag.
        /// </summary>
        private static bool _mappingsLoaded = false;
        private Dictionary<DeviceElement, HardwareAddress[]> _hardwareMap;
        private IHardwareBridge _bridge;

        private DirectInputHandler(IHardwareBridge bridge)
        {
            _bridge = bridge;

            // Create DirectInput interface
            _directInput = new SharpDX.DirectInput.DirectInput();
            Initialize();
            // IsBackground lets the process exit without waiting for enumeration. Because the
            // thread runs alongside the Refresh below, devices may not have been found yet when
            // Refresh is called.
            new Thread(new ThreadStart(EnumerateDevices)) { IsBackground = true }.Start();

            bridge.Refresh();


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<HardwareEntry> GetHardwareEntries()
        {
            // Hands out the field itself rather than a copy, so callers see any later changes to
            // the list.
            return _hardwareEntries;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsActive()
        {
            // Reports active even if no device has been found.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetColorMap(Dictionary<IndicatorColor, int[]> colors)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPowered(bool powered)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBacklight(bool on)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int? FindHardwareIndex(HardwareAddress address)
        {
            // This provider resolves no address to an index, so every lookup returns null.
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicator(HardwareAddress address, _SG0RksDUgS0L8Tw3BjCLYsmcAnd value)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicator(HardwareAddress address, IndicatorState state, IndicatorColor color)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicator(HardwareAddress address, bool value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicator(HardwareAddress address, double value)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetOutput(HardwareAddress address, bool value, bool force)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetDeviceName()
        {
            // A fixed name that does not depend on which devices are attached.
            return "DirectInput";
        }
    }
}

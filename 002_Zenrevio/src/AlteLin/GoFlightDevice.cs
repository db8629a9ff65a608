/*
 * Connects the native GoFlight driver in GFDev.dll to the panel and hardware interfaces this class
 * implements. The constructor resolves three trim switches and starts the driver with the current
 * process handle. It registers the input and connect callbacks, then the devices, only when
 * initialisation returns 0; a non-zero result or any exception is logged against statusNode
 * instead. Each radio's enable and disable events are forwarded to HardwareElement. Entry, name,
 * address, entity-value, indicator-state and XML queries are passed to HardwareElement.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;
using BeldaLor;

namespace AlteLin
{
    internal partial class GoFlightDevice : IPanelView, IDeviceNotifier, IHardwareProvider, IAddressSource
    {
        /// <summary>
        /// Members take consecutive values from 0, so GFDIO is 19 and NEXTFREE is 20; the explicit
        /// 19 gives NUM_DEVICES the same value as GFDIO, so converting 19 to a name can yield
        /// either member.
        /// </summary>
        enum DeviceType
        {
            GFDEVHWTYPE_NONE,
            GFDEVHWTYPE_GF45,
            GFDEVHWTYPE_GFP8,
            GFDEVHWTYPE_GFT8,
            GFDEVHWTYPE_GFLGT,
            GFDEVHWTYPE_GF166,
            GFDEVHWTYPE_GFMCP,
            GFDEVHWTYPE_GFRP48,
            GFDEVHWTYPE_GF46,
            GFDEVHWTYPE_GFTQ6,
            GFDEVHWTYPE_GFATC,
            GFDEVHWTYPE_GFLGT2,
            GFDEVHWTYPE_GFMCPPRO,
            GFDEVHWTYPE_GFEFIS,
            GFDEVHWTYPE_GFSECM,
            GFDEVHWTYPE_GFFMC,
            GFDEVHWTYPE_GFTPM,
            GFDEVHWTYPE_GFMESM,
            GFDEVHWTYPE_GFWCP,
            GFDEVHWTYPE_GFDIO,
            GFDEVHWTYPE_NEXTFREE,
            GFDEVHWTYPE_NUM_DEVICES = 19,
        }

        /// <summary>
        /// Cdecl signature the native driver uses to report a device event: hardware type, index of
        /// the device within that type, and an event id.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int ConnectCallback(int HWType, ushort nDevIndex, int eventId);

        /// <summary>
        /// Cdecl signature the native driver uses to deliver an input from a device of the given
        /// hardware type, identified by a token with a 32-bit data word.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int InputCallback(int hardwareType, short token, uint data);

        /// <summary>
        /// The three trim switches are looked up once in the constructor, outside its try block, so
        /// an element of another type makes the cast throw out of the constructor.
        /// </summary>
        MultiStateSwitch elevatorTrimSwitch;
        MultiStateSwitch rudderTrimSwitch;
        MultiStateSwitch aileronTrimSwitch;

        private System.Xml.Linq.XElement configElement;

        static GoFlightDevice instance;

        /// <summary>
        /// Each import is bound on its first call, so a missing GFDev.dll first surfaces at
        /// GFDev_Init inside the constructor's try block and is logged there.
        /// </summary>
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFDev_Init(IntPtr hAppInstance);
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFDev_Terminate();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern ushort GFDIO_GetNumDevices();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern ushort GFRP48_GetNumDevices();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern ushort GFP8_GetNumDevices();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern ushort GFT8_GetNumDevices();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern ushort GFWCP_GetNumDevices();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern ushort GFMESM_GetNumDevices();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern ushort GFLGT_GetNumDevices();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern ushort GFLGT2_GetNumDevices();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern ushort GF46_GetNumDevices();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern ushort GF166_GetNumDevices();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern bool GFDev_RegisterInputCallback(InputCallback callBack);
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFDev_UnregisterInputCallback();
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFDev_RegisterConnectCallback(ConnectCallback callBack);
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFDev_UnregisterConnectCallback();

        /// <summary>
        /// Both delegates are held in fields so the garbage collector keeps them alive while native
        /// code holds their function pointers; a delegate passed only as a temporary could be
        /// collected and leave the driver calling freed memory.
        /// </summary>
        private InputCallback inputCallback;
        private ConnectCallback connectCallback;
        /// <summary>
        /// Passed to every Logger call in the constructor so driver messages are logged against
        /// this node.
        /// </summary>
        private TreeNode statusNode = new TreeNode();

        private bool needsRefresh = true;

        private GoFlightDevice()
        {
            elevatorTrimSwitch = (MultiStateSwitch)DeviceElement.FindById(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_ELEV_TRIM));
            rudderTrimSwitch = (MultiStateSwitch)DeviceElement.FindById(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_RUDDER_TRIM));
            aileronTrimSwitch = (MultiStateSwitch)DeviceElement.FindById(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_AILERON_TRIM));
            try
            {
                // The delegates are stored before GFDev_Init so the same long-lived instances are
                // the ones handed to the register calls below.
                inputCallback = OnDeviceInput;
                connectCallback = OnDeviceConnect;
                int result = GFDev_Init(Process.GetCurrentProcess().Handle);
                // Any non-zero code counts as failure: it is logged and no callbacks or devices
                // are registered.
                if (result != 0)
                {
                    Logger.Current.Log(statusNode, "GoFlight driver", "GoFlight initialisation returned " + result, true, false);
                }
                else
                {
                    GFDev_RegisterInputCallback(inputCallback);
                    GFDev_RegisterConnectCallback(connectCallback);
                    // Devices are registered only after both callbacks are in place.
                    RegisterDevices();
                }
            }
            catch (Exception exception)
            {
                // Also catches DllNotFoundException and EntryPointNotFoundException from the
                // imports, so a missing driver does not stop construction and the radio hookup
                // below still runs.
                Logger.Current.Log(statusNode, "GoFlight driver", "Unable to initialize driver:" + exception.Message, true, false);
            }
            foreach (KeyValuePair<BeldaLor.RadioIDEnum, ParentSystem> radio in Aircraft.Instance.RadioInfos)
            {
                // The key is copied into a local so each pair of lambdas captures its own radio
                // id.
                BeldaLor.RadioIDEnum radioId = radio.Key;
                radio.Value.RadioEnabled += () => { HardwareElement.SetRadioEnabled(true, radioId); };
                radio.Value.RadioDisabled += () => { HardwareElement.SetRadioEnabled(false, radioId); };
            }
        }

        public IEnumerable<HardwareEntry> GetEntries()
        {
            return HardwareElement.EnumerateEntries();
        }

        public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> hardwareMap)
        {
        }
        /// <summary>
        /// default(int?) is null, so no value is returned for any address or range.
        /// </summary>
        public int? ReadValue(HardwareAddress address, int minimum, int maximum)
        {
            return default(int?);
        }
        public int? ReadIndex(HardwareAddress address)
        {
            return default(int?);
        }

        public void SetIndicator(HardwareAddress address, IndicatorSetting setting)
        {
        }
        public void SetIndicator(HardwareAddress address, double value)
        {
        }
        public IEnumerable<string> GetNames()
        {
            return HardwareElement.EnumerateNames();
        }
        /// <summary>
        /// Returns true whether or not the driver initialised.
        /// </summary>
        public bool IsActive()
        {
            return true;
        }
        public void SetColorTable(Dictionary<IndicatorColor, int[]> colorTable)
        {
        }

        public void SetPowered(bool powered)
        {
        }

        public void SetIndicatorFlags(HardwareAddress address, bool first, bool second)
        {
        }

        public void SetBacklight(bool backlight)
        {
        }

        public void Shutdown()
        {
        }
        public IEnumerable<HardwareAddress> GetAddresses()
        {
            return HardwareElement.EnumerateAllAddresses();
        }
        public string DisplayName { get { return GoFlightSupport.SupportKey; } }
        /// <summary>
        /// The entity id is converted numerically into ObdeTro.GlobalEntityEnum, so both enums must
        /// use the same number for the same entity; HardwareElement returns the code held for it,
        /// or null.
        /// </summary>
        public int? GetEntityValue(BeldaLor.GlobalEntityId entityId)
        {
            return HardwareElement.GetEntityCode((ObdeTro.GlobalEntityEnum)entityId.ToEnumValue());
        }
        /// <summary>
        /// Uses the same numeric conversion as GetEntityValue before handing the state to
        /// HardwareElement.
        /// </summary>
        public void SetEntityState(BeldaLor.GlobalEntityId entityId, CyvoTor.IndicatorState state)
        {
            HardwareElement.SetIndicatorState((ObdeTro.GlobalEntityEnum)entityId.ToEnumValue(), state);
        }
        public void SetEntityFlag(BeldaLor.GlobalEntityId entityId, bool flag)
        {
        }
        public void SetEntityValue(BeldaLor.GlobalEntityId entityId, double value)
        {
        }
        public void SetEntityFlags(BeldaLor.GlobalEntityId entityId, bool first, bool second)
        {
        }

        public void SetEntityState(BeldaLor.GlobalEntityId entityId, double value)
        {
        }

        /// <summary>
        /// Yields the XML produced by HardwareElement for saving the configuration.
        /// </summary>
        internal IEnumerable<XElement> GetConfigElements()
        {
            return HardwareElement.EnumerateXml();
        }

    }
}

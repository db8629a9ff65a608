/*
 * Connects the native GFDev USB device library to the host's hardware interfaces through a lazily
 * created singleton. The constructor starts the library, registers the input and connect
 * callbacks, and then enumerates attached devices through HandleConnect. HandleConnect creates one
 * AssistantSettings object per device, keyed by hardware type and index, and serves both startup
 * enumeration and later attach and detach events. Native input events go through HandleInput to
 * Hal. Host calls such as getInput, getEncoder and setOutput find the device's settings by serial.
 * JoinTemplate supplies layout XML for devices created afterwards, and close unregisters the
 * callbacks and shuts the library down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Switch = CyvoTor.Switch;
using ObdeTro;
using System.Xml.Linq;

namespace ZenreVio
{
    sealed partial class BookmarkLayout : INormalHardwareImplementor, IIndicatorFinder, IGlobalHardwareImplementor
    {
        /// <summary>
        /// Bound in the constructor to the CDU_1_R, CDU_1_L and CDU_1_BRIGHT_KNOB global entities,
        /// and pulsed by AllocateProject, ClearSolution and BatchBuildActivity respectively.
        /// </summary>
        Switch rightKeySwitch;
        Switch leftKeySwitch;
        Switch brightnessSwitch;

        /// <summary>
        /// Stays null until JoinTemplate runs, so devices created by HandleConnect before then get
        /// no layout applied.
        /// </summary>
        XElement hardwareLayout;

        #region USB API Import

        /// <summary>
        /// GFDev_Init is called once from the constructor, and only a return value of 0 leads on to
        /// callback registration and device enumeration.
        /// </summary>
        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern int GFDev_Init(IntPtr hWnd);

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

        #region Callbacks for switch/encoder inputs and MCP attach/release

        #region Input Callback

        /// <summary>
        /// Signature the native library calls for input events. The second argument is named token
        /// here, but the constructor's wrapper passes it to HandleInput as a device index, and the
        /// returned int goes back to the library.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int InputCallback(int hardwareType, short token, uint data);

        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool GFDev_RegisterInputCallback(InputCallback func);

        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GFDev_UnregisterInputCallback();

        #endregion

        #region Connection Callback

        /// <summary>
        /// Called by the library with a hardware type, a device index and an event id;
        /// HandleConnect treats event id 2 as a detach and any other value as an attach.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int ConnectCallback(
            int HWType, ushort nDevIndex, int eventId);

        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GFDev_RegisterConnectCallback(
            ConnectCallback func);

        [DllImport("GFDev.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GFDev_UnregisterConnectCallback();

        #endregion

        #endregion
        #endregion

        /// <summary>
        /// Error node filled by the constructor's logging and later attached under the tree
        /// returned by identification.
        /// </summary>
        TreeNode log = new TreeNode();
        /// <summary>
        /// Holding the delegates in fields keeps them reachable for as long as this instance lives,
        /// so the garbage collector cannot reclaim them while native code still holds their
        /// function pointers.
        /// </summary>
        ConnectCallback connectCallback;
        InputCallback inputCallback;

        /// <summary>
        /// Private, so it runs only through DisableActivity. If the library fails to start or
        /// throws, the error is only logged and the instance is still created without devices.
        /// </summary>
        private BookmarkLayout()
        {
            rightKeySwitch = ViewService.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.CDU_1_R)));

            leftKeySwitch = ViewService.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.CDU_1_L)));
            brightnessSwitch = ViewService.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.CDU_1_BRIGHT_KNOB)));

            try
            {
                inputCallback = new InputCallback(delegate(int hardwareType, short deviceIndex, uint eventId)
                {
                    return HandleInput(hardwareType, deviceIndex, eventId);
                });

                connectCallback = new ConnectCallback(delegate(int hardwareType, UInt16 deviceIndex, int eventId)
                    {
                        return HandleConnect(hardwareType, deviceIndex, eventId);
                    });

                // The current process handle is passed where the import declares a window handle.
                // On a non-zero result nothing is registered and no device is enumerated.
                int result = GFDev_Init(Process.GetCurrentProcess().Handle);

                if (result != 0)
                {
                    BeldaLor.Log.log(log, ProsimString(35), StringFormatter(42, result), true);
                }
                else
                {
                    // The results b and c are not checked. Enumeration runs only after both
                    // callbacks are registered.
                    bool b = GFDev_RegisterInputCallback(inputCallback);
                    int c = GFDev_RegisterConnectCallback(connectCallback);

                    InitializeAllHardware();
                }
            }
            catch (Exception e)
            {
                // Catches load-time failures as well, such as DllNotFoundException or
                // EntryPointNotFoundException when GFDev.dll or an entry point cannot be found.
                BeldaLor.Log.log(log, ProsimString(35), StringFormatter(51, e.Message), true);
            }

            foreach (KeyValuePair<RadioIDEnum, QueueConverter> entry in PathTree.EditClient.currentId)
            {
                // Copying the key into a local gives each pair of handlers its own radio id, so
                // each closure calls BuildStub with the id of its own entry.
                RadioIDEnum radioId = entry.Key;
                entry.Value.UpdateContext += delegate { AssistantSettings.BuildStub(true, radioId); };
                entry.Value.ShowPath += delegate { AssistantSettings.BuildStub(false, radioId); };
            }
        }

        #region INormalHardwareImplementor Members

        #region IIndicatorFinder Members

        /// <summary>
        /// Getter maps each FunctionOptions layout's EnableEditor to its parentMessage ids as
        /// strings. Setter hands each list to the layout with the matching EnableEditor.
        /// </summary>
        public Dictionary<int, List<string>> ConnectForm
        {
            get
            {
                var query = (from AssistantSettings layout in AssistantSettings.parentVersion.Values
                             where layout is FunctionOptions
                             select layout).Cast<FunctionOptions>();

                // ToDictionary throws ArgumentException if two FunctionOptions layouts share an
                // EnableEditor value; with no such layouts the result is an empty dictionary.
                return query.ToDictionary((r) => r.EnableEditor, (r) => r.parentMessage.Select((id) => id.ToString()).ToList());
            }
            set
            {
                List<KeyValuePair<int, List<string>>> lst = value.ToList();

                foreach (KeyValuePair<int, List<string>> entry in lst)
                {
                    var query = (from AssistantSettings layout in AssistantSettings.parentVersion.Values
                                 where layout is FunctionOptions
                                 select layout).Cast<FunctionOptions>();

                    // Keys with no matching layout are skipped silently. If several layouts match,
                    // only the first receives the list.
                    FunctionOptions radioLayout = query.Where((r) => r.EnableEditor == entry.Key).FirstOrDefault();

                    if (radioLayout != null)
                        radioLayout.DeployStub(entry.Value);
                }
            }
        }

        /// <summary>
        /// Getter maps each ImageFactory layout's EnableEditor to the string form of
        /// EnableBuilder.id, or to null when EnableBuilder is unset. Setter works like the
        /// ConnectForm setter, one entry per matching layout.
        /// </summary>
        public Dictionary<int, string> QuoteStream
        {
            get
            {
                var query = (from AssistantSettings layout in AssistantSettings.parentVersion.Values
                             where layout is ImageFactory
                             select layout).Cast<ImageFactory>();

                return query.ToDictionary((r) => r.EnableEditor, (r) => r.EnableBuilder != null ? r.EnableBuilder.id.ToString() : null);
            }
            set
            {
                foreach (KeyValuePair<int, string> entry in value)
                {
                    var query = (from AssistantSettings layout in AssistantSettings.parentVersion.Values
                                 where layout is ImageFactory
                                 select layout).Cast<ImageFactory>();

                    ImageFactory result = query.Where((r) => r.EnableEditor == entry.Key).FirstOrDefault();

                    if (result != null)
                        result.DeployStub(entry.Value);
                }
            }
        }

        //hardware types
        private enum hardwareTypeEnum
        {
            /// <summary>
            /// Values after NONE are implicit, so GF45 is 1 and each following member is one
            /// higher; for example, GFRP48 is 7, GFMESM is 17 and GFDIO is 19. The numeric case
            /// labels in HandleConnect rely on this order.
            /// </summary>
            GFDEVHWTYPE_NONE = 0,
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

            /// <summary>
            /// NEXTFREE is 20, so this evaluates to 19, the same value as GFDIO.
            /// </summary>
            GFDEVHWTYPE_NUM_DEVICES = GFDEVHWTYPE_NEXTFREE - 1,
        }

        /// <summary>
        /// Handles both native connect events and the startup enumeration, which always passes
        /// event id 1. It always returns 1 and always asks Hal to refresh, even when nothing
        /// changed.
        /// </summary>
        private int HandleConnect(int hardwareType, UInt16 deviceIndex, int eventId)
        {
            // Shift binds tighter than OR, so the type fills the upper 16 bits and the index the
            // lower 16. For example, type 19 and index 2 give 19*65536+2 = 1245186, so the serial
            // is "1245186".
            int unique = hardwareType << 16 | (int)deviceIndex;

            string serial = unique.ToString();

            AssistantSettings sendingSettings = AssistantSettings.SearchBuilder(hardwareType, (int)deviceIndex);

            // Event id 2 removes the device's existing settings through EditFunction; a detach for
            // an unknown device does nothing.
            if (eventId == 2)
            {
                if (sendingSettings != null)
                {
                    AssistantSettings.EditFunction(sendingSettings);
                }
            }
            else if (sendingSettings == null)
            {
                // create new settings instance for board
                switch (hardwareType)
                {
                    // Cases match hardwareTypeEnum values: 19 GFDIO, 7 GFRP48, 2 GFP8, 3 GFT8, 17
                    // GFMESM, 18 GFWCP, 4 GFLGT, 11 GFLGT2, 8 GF46, 5 GF166. These are exactly the
                    // ten types InitializeAllHardware enumerates. Any other type leaves
                    // sendingSettings null.
                    case 19:
                        sendingSettings = new SwitchBankPanel(serial, deviceIndex);
                        break;

                    case 7:
                        sendingSettings = new StubEventArgs(serial, deviceIndex);
                        break;

                    case 2:
                        sendingSettings = new DomainEventArgs(serial, deviceIndex);
                        break;

                    case 3:
                        sendingSettings = new ResourceType(serial, deviceIndex);
                        break;

                    case 17:
                        sendingSettings = new PartitionStream(serial, deviceIndex);
                        break;

                    case 18:
                        sendingSettings = new ServerSerializer(serial, deviceIndex);
                        break;

                    case 4:
                        sendingSettings = new EmulatorType(serial, deviceIndex);
                        break;

                    case 11:
                        sendingSettings = new PaneToken(serial, deviceIndex);
                        break;

                    case 8:
                        sendingSettings = new FunctionOptions(serial, deviceIndex);
                        break;

                    case 5:
                        sendingSettings = new ImageFactory(serial, deviceIndex);
                        break;
                }

                // add info about board to new settings
                if (hardwareLayout != null && sendingSettings != null)
                {
                    // Settings found for an already known device are reused unchanged, so a
                    // repeated attach neither creates a duplicate nor applies the layout again.
                    sendingSettings.DeployStub(hardwareLayout);
                }
            }

            Hal.instance.notifyHardwareChanged();

            return 1;
        }

        /// <summary>
        /// Finds the device's settings and asks them, through IncreaseQueue, for a row and a
        /// column. The eventId argument is not passed on. An unknown device gives null settings,
        /// and the resulting exception is swallowed like any other, so nothing propagates into the
        /// native callback.
        /// </summary>
        private int HandleInput(int hardwareType, short deviceIndex, uint eventId)
        {
            AssistantSettings settings = AssistantSettings.SearchBuilder(hardwareType, (int)deviceIndex);

            try
            {
                int? locationRow, locationColumn;
                settings.IncreaseQueue(out locationRow, out locationColumn);

                // Only when both values are present does Hal receive an address made of the driver
                // name, the settings' managerLength and the row, with the column as the input
                // value.
                if (locationRow != null)
                {
                    // locationColumn could still be null !

                    if (locationColumn != null)
                        Hal.instance.notifyInput(new HardwareAddress(driver, settings.managerLength, (int)locationRow, null, null, PackageAttribute.parentVersion), (int)locationColumn);
                }
            }
            catch { }

            // The result is 1 whether or not an input was reported.
            return 1;
        }
        #endregion

        #region Input/Display

        /// <summary>
        /// Runs once from the constructor, after callback registration. Each device found is fed to
        /// HandleConnect as an attach. A count of 0 skips that type's loop, and each call already
        /// triggers its own Hal refresh before the final one.
        /// </summary>
        void InitializeAllHardware()
        {
            int numFound = 0;

            numFound = (int)GFDIO_GetNumDevices();
            for (ushort index = 0; index < numFound; index++)
            {
                int result = HandleConnect((int)hardwareTypeEnum.GFDEVHWTYPE_GFDIO, index, 1);
            }

            numFound = (int)GFRP48_GetNumDevices();
            for (ushort index = 0; index < numFound; index++)
            {
                int result = HandleConnect((int)hardwareTypeEnum.GFDEVHWTYPE_GFRP48, index, 1);
            }

            numFound = (int)GFP8_GetNumDevices();
            for (ushort index = 0; index < numFound; index++)
            {
                int result = HandleConnect((int)hardwareTypeEnum.GFDEVHWTYPE_GFP8, index, 1);
            }

            numFound = (int)GFT8_GetNumDevices();
            for (ushort index = 0; index < numFound; index++)
            {
                int result = HandleConnect((int)hardwareTypeEnum.GFDEVHWTYPE_GFT8, index, 1);
            }

            numFound = (int)GFMESM_GetNumDevices();
            for (ushort index = 0; index < numFound; index++)
            {
                int result = HandleConnect((int)hardwareTypeEnum.GFDEVHWTYPE_GFMESM, index, 1);
            }

            numFound = (int)GFWCP_GetNumDevices();
            for (ushort index = 0; index < numFound; index++)
            {
                int result = HandleConnect((int)hardwareTypeEnum.GFDEVHWTYPE_GFWCP, index, 1);
            }

            numFound = (int)GFLGT_GetNumDevices();
            for (ushort index = 0; index < numFound; index++)
            {
                int result = HandleConnect((int)hardwareTypeEnum.GFDEVHWTYPE_GFLGT, index, 1);
            }

            numFound = (int)GFLGT2_GetNumDevices();
            for (ushort index = 0; index < numFound; index++)
            {
                int result = HandleConnect((int)hardwareTypeEnum.GFDEVHWTYPE_GFLGT2, index, 1);
            }

            numFound = (int)GF46_GetNumDevices();
            for (ushort index = 0; index < numFound; index++)
            {
                int result = HandleConnect((int)hardwareTypeEnum.GFDEVHWTYPE_GF46, index, 1);
            }

            numFound = (int)GF166_GetNumDevices();
            for (ushort index = 0; index < numFound; index++)
            {
                int result = HandleConnect((int)hardwareTypeEnum.GFDEVHWTYPE_GF166, index, 1);
            }

            //now force update of LCDS
            Hal.instance.notifyHardwareChanged();
        }


        #endregion


        #region INormalHardwareImplementor Members

        /// <summary>
        /// The list comes from AssistantSettings.CloneDeployment; this class adds nothing to it.
        /// </summary>
        public IEnumerable<HardwareEntry> getHardwareEntries()
        {
            return AssistantSettings.CloneDeployment();
        }

        /// <summary>
        /// Ignores the mapping it receives.
        /// </summary>
        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping)
        {
        }

        /// <summary>
        /// Invoke runs the pulse synchronously on the thread that owns DiskSet.instance and blocks
        /// the caller until it finishes. A value of 1 pulses position 1, any other value position
        /// 2, each for 0.5.
        /// </summary>
        internal void BatchBuildActivity(int value)
        {
            // execute on UI thread to prevent clashing with ProSim device poll thread
            object retVal = DiskSet.instance.Invoke((MethodInvoker)delegate
            {
                brightnessSwitch.pulse((value == 1) ? 1 : 2, 0.5, driver);
            });
        }

        internal void AllocateProject(int value)
        {
            // execute on UI thread to prevent clashing with ProSim device poll thread
            object retVal = DiskSet.instance.Invoke((MethodInvoker)delegate
            {
                // The mapping is reversed here compared with the brightness and left switches: a
                // value of 1 pulses position 2, and any other value position 1.
                rightKeySwitch.pulse((value == 1) ? 2 : 1, 0.5, driver);
            });
        }

        internal void ClearSolution(int value)
        {
            // execute on UI thread to prevent clashing with ProSim device poll thread
            object retVal = DiskSet.instance.Invoke((MethodInvoker)delegate
            {
                leftKeySwitch.pulse((value == 1) ? 1 : 2, 0.5, driver);
            });
        }

        /// <summary>
        /// Reports null both when no settings match the serial and when FreeNode throws, so callers
        /// cannot tell an unknown device from a failed read.
        /// </summary>
        public bool? getInput(HardwareAddress address)
        {
            try
            {
                var query = AssistantSettings.SearchBuilder(address.serial);

                if (query != null)
                {
                    return query.FreeNode(address);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Analog input is not supported, and both overloads always return null.
        /// </summary>
        public int? getAnalogInput(HardwareAddress address, int min, int max)
        {
            return null;
        }

        public int? getAnalogInput(HardwareAddress address)
        {
            return null;
        }

        /// <summary>
        /// Same lookup and null handling as getInput, but reads an encoder value through
        /// AttachRegistry.
        /// </summary>
        public int? getEncoder(HardwareAddress address)
        {
            try
            {
                var query = AssistantSettings.SearchBuilder(address.serial);

                if (query != null)
                {
                    return query.AttachRegistry(address);
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        public void setOutput(HardwareAddress address, LCDContent value)
        {
        }

        /// <summary>
        /// The lookup happens outside the try, while exceptions from EditRegistry are swallowed. An
        /// unknown serial leaves every output unchanged.
        /// </summary>
        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color)
        {
            AssistantSettings hw = AssistantSettings.SearchBuilder(address.serial);

            try
            {
                if (hw != null)
                {
                    // Any state other than OFF switches the indicator on; the color is passed
                    // through unchanged.
                    hw.EditRegistry(address, state != IndicatorState.OFF, color);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// true becomes a BRIGHT red indicator and false becomes OFF.
        /// </summary>
        public void setOutput(HardwareAddress address, bool value)
        {
            setOutput(address, value ? IndicatorState.BRIGHT : IndicatorState.OFF, IndicatorColor.RED);
        }

        public void setOutput(HardwareAddress address, double value)
        {

        }

        #endregion


        #region ProSim logging

        /// <summary>
        /// Builds a new root node on every call and hangs the shared log node under it.
        /// </summary>
        public TreeNode identification()
        {
            TreeNode treeNode = new TreeNode(ProsimString(35));

            //add log
            int index = treeNode.Nodes.Add(log);

            return treeNode;
        }

        #endregion


        public IEnumerable<string> buildHardwareList()
        {
            return AssistantSettings.CheckComponent();
        }

        /// <summary>
        /// Reports ready whatever the result of GFDev_Init.
        /// </summary>
        public bool hardwareReady()
        {
            return true;
        }

        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
        }

        public void setDimMode(bool mode)
        {
        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }

        public void setLightTest(bool test)
        {
        }

        /// <summary>
        /// The settings are released first, then both callbacks are unregistered before
        /// GFDev_Terminate. Return codes are ignored, and any exception is swallowed so shutdown
        /// continues.
        /// </summary>
        public void close()
        {
            try
            {
                AssistantSettings.JoinEditor();

                int LGD_Ret = GFDev_UnregisterInputCallback();
                int res = GFDev_UnregisterConnectCallback();

                int result = GFDev_Terminate();
            }
            catch { }

        }

        /// <summary>
        /// Starts at true, so if the bus is off on the first poll, CleanDockingPane(false) runs; if
        /// it is on, nothing happens until it changes.
        /// </summary>
        bool busPowerState = true;

        /// <summary>
        /// Polls the DC standby bus and calls CleanDockingPane only on a change of state, not on
        /// every poll.
        /// </summary>
        public void process()
        {
            bool busPower = PathTree.EditClient.electrical.DCStandbyBus.isActive();

            if (busPower != busPowerState)
            {
                busPowerState = busPower;

                AssistantSettings.CleanDockingPane(busPowerState);
            }
        }

        public void fastProcess()
        {
        }

        public IEnumerable<HardwareAddress> getAllIndicator()
        {
            return AssistantSettings.ConnectAddin();
        }

        /// <summary>
        /// Driver name used in every HardwareAddress this class builds and in every switch pulse.
        /// </summary>
        public string driver
        {
            get { return GoFlightConfigurator.parentNames; }
        }

        /// <summary>
        /// Converts the entity id to GlobalEntityEnum by a plain cast and lets
        /// AssistantSettings.UpdateEmulator supply the value.
        /// </summary>
        public int? getGlobalInput(BeldaLor.GlobalEntityId globalEntity)
        {
            return AssistantSettings.UpdateEmulator((ObdeTro.GlobalEntityEnum)globalEntity.GetId());
        }

        /// <summary>
        /// Converts the entity id by the same cast, and AssistantSettings.ChangeLine applies the
        /// state.
        /// </summary>
        public void setGlobalOutput(BeldaLor.GlobalEntityId globalEntity, IndicatorState state)
        {
            AssistantSettings.ChangeLine((ObdeTro.GlobalEntityEnum)globalEntity.GetId(), state);
        }

        public void setGlobalGate(GlobalEntityId entity, bool value)
        {
        }

        public void setGlobalGauge(GlobalEntityId entity, double value)
        {
        }

        public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight)
        {
        }

        public void setGlobalOutput(GlobalEntityId entity, double value)
        {
        }

        #endregion

        #region set selected CDU line

        /// <summary>
        /// Stores the layout for devices attached later through HandleConnect and also hands it to
        /// AssistantSettings.DetachDatabase; devices created before this call do not get it from
        /// HandleConnect.
        /// </summary>
        internal void JoinTemplate(XElement layoutRoot)
        {
            hardwareLayout = layoutRoot;
            AssistantSettings.DetachDatabase(layoutRoot);
        }
        #endregion


        #region Instance

        static BookmarkLayout _instance;

        /// <summary>
        /// Creates the instance on first read, which starts the native library. The setter can
        /// replace the instance, and setting it to null makes the next read build and initialize a
        /// new one.
        /// </summary>
        public static BookmarkLayout DisableActivity
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BookmarkLayout();
                }
                return _instance;

            }
            set { _instance = value; }
        }
        #endregion


        /// <summary>
        /// The elements come from AssistantSettings.RebuildContext; this class adds nothing to
        /// them.
        /// </summary>
        internal IEnumerable<XElement> RemoveToolbar()
        {
            return AssistantSettings.RebuildContext();
        }
    }
}

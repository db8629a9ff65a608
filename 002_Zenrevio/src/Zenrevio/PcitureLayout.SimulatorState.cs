/*
 * Reads aircraft and simulator state and sends changes to it over a Prepar3D SimConnect session
 * held in nextValues. Getters mostly convert fields of the currentId structure to doubles,
 * TimeSpans or bools. Setters either stage values in structs kept as fields (outputHandle,
 * rootNode, queryHandle, previousCancel, syncObjectMap) and push them with SetDataOnSimObject, or
 * send one-off TransmitClientEvent calls. Most SimConnect calls check nextValues for null first,
 * and SimConnect exceptions are logged through BeldaLor.Log.log and swallowed rather than thrown.
 * PrintAction is the only call that blocks, waiting up to four seconds for a weather reply.
 */
namespace ZenreVio
{
    using LockheedMartin.Prepar3D.SimConnect;
    using BeldaLor;
    using ObdeTro;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    internal sealed partial class PcitureLayout : ImageType
    {
        /// <summary>
        /// Asks the simulator for a weather observation at the given station and blocks the calling
        /// thread for up to 4000 ms on the request's AutoResetEvent. The callback handed to
        /// SimConnect is built from request.FormatContext, and the result is whatever
        /// request.parentVersion holds after the wait. That value starts as
        /// LineOptions.parentVersion, so a timeout or a logged SimConnect error returns that
        /// starting value rather than null. Only a missing connection, or an exception while
        /// building the request, returns null.
        /// </summary>
        public GalveVio.Weather.Observation PrintAction(string parentVersion)
        {
            if (nextValues == null)
            {
                return null;
            }
            PcitureLayout.PaneList request;
            GalveVio.Weather.Observation result;
            try
            {
                request = new PcitureLayout.PaneList();
                request.propStoreLength = new AutoResetEvent(false);
                // Seeds the result so that a reply that never arrives still leaves a defined value
                // to return.
                request.parentVersion = LineOptions.parentVersion;
                try
                {
                    nextValues.WeatherRequestObservationAtStation(DisposePane(new PcitureLayout.ReferenceInvoker(request.FormatContext)), parentVersion);
                    // The wait result is not checked, so a timeout falls through to the same
                    // return path as a reply.
                    bool flag = request.propStoreLength.WaitOne(4000);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65225), ex);
                }
                result = request.parentVersion;
            }
            catch
            {
                return null;
            }
            return result;
        }

        public double InsertReference(int parentVersion)
        {
            return EnableResource(parentVersion);
        }

        public int OpenCondition()
        {
            return this.currentId.filterDisposed;
        }

        public double AddDomain()
        {
            // Each getter below reads the latest values in currentId. None of them contacts the
            // simulator.
            return (double)this.currentId.nodeAvailable;
        }

        public string OpenProject()
        {
            return this.currentId.previousVersion.ToString("0.00");
        }

        public double BatchBuildActivity()
        {
            return (double)this.currentId.activeMessage;
        }

        /// <summary>
        /// Wraps the raw idPosition value as kilograms.
        /// </summary>
        public Weight AllocateProject()
        {
            return Weight.fromKg((double)this.currentId.idPosition);
        }

        public double BuildBitmap()
        {
            return (double)this.currentId.childSession;
        }

        public double ClearToolbox()
        {
            return (double)this.currentId.generatorAvailable;
        }

        /// <summary>
        /// Scales syncObject by the fixed factor 0.514444; for example, 100 gives 51.4444.
        /// </summary>
        public double CleanLine()
        {
            return this.syncObject * 0.514444;
        }

        /// <summary>
        /// Replaces the one AI aircraft this class tracks with a new non-ATC aircraft placed at the
        /// TCAS target's position. An existing object in namesHandle is removed first, and that
        /// handle is passed by ref to PathSerializer.DisableDisk. It returns true once the create
        /// request is sent, and false if any call throws. With nextValues null, the first
        /// SimConnect call throws, and the catch returns false.
        /// </summary>
        public bool FreeTreeNode(TCASAircraft parentVersion)
        {
            SIMCONNECT_DATA_INITPOSITION data = default(SIMCONNECT_DATA_INITPOSITION);
            bool result;
            try
            {
                if (this.namesHandle.HasValue)
                {
                    nextValues.AIRemoveObject(this.namesHandle.Value, DATA_REQUESTS.REMOVE_AI);
                    PathSerializer.DisableDisk(ref this.namesHandle);
                }
                // The init-position struct is passed to Menu.DisableDisk before its fields are
                // set. The fields written below then override whatever that call left in them.
                Menu.DisableDisk(ref data);
                data.Latitude = parentVersion.lat;
                data.Longitude = parentVersion.lon;
                data.Altitude = parentVersion.alt;
                // Ground speed is truncated, not rounded, when cast to uint; 250.9 becomes 250.
                data.Airspeed = (uint)parentVersion.groundSpeed;
                data.Heading = parentVersion.trueHeading;
                // Following the SimConnect parameter order, parentMessage goes in as the container
                // title and the literal as the tail number.
                nextValues.AICreateNonATCAircraft(this.parentMessage, "WVAX_B788_BPK_BPK", data, DATA_REQUESTS.CREATE_AI);
                result = true;
            }
            catch (Exception ex)
            {
                BeldaLor.Log.log(NetworkConverter.AttachTemplate(65274), ex);
                return false;
            }
            return result;
        }

        public bool AddOutline()
        {
            return this.currentId.dataList != 0;
        }

        public bool BatchBuildXmlFile()
        {
            return this.namePosition;
        }

        public double TestPciture()
        {
            return (double)this.currentId.propStoreLength;
        }

        /// <summary>
        /// Reads firstLine as a count of seconds. TimeSpan normalises it, so 45000 becomes
        /// 12:30:00.
        /// </summary>
        public TimeSpan DisconnectReference()
        {
            return new TimeSpan(0, 0, this.currentId.firstLine);
        }

        /// <summary>
        /// Sets the sim clock from the hours and minutes components only. Seconds and any whole
        /// days are dropped, so 12:30:45 sends 12 and then 30. The two events go out in that order
        /// in the highest-priority group.
        /// </summary>
        public void DisconnectReference(TimeSpan parentVersion)
        {
            if (nextValues != null)
            {
                try
                {
                    nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETCLOCK_HOURS, (uint)parentVersion.Hours, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                    nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETCLOCK_MINUTES, (uint)parentVersion.Minutes, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65295), ex);
                }
            }
        }

        public TimeSpan ProcessSymbol()
        {
            // Reads nameAvailable as seconds, the same way as DisconnectReference().
            return new TimeSpan(0, 0, this.currentId.nameAvailable);
        }

        public double SelectAction()
        {
            return (double)this.currentId.keywordsMap;
        }

        public double HideDeployment()
        {
            return (double)this.currentId.currentId;
        }

        public double RegisterActivator()
        {
            return (double)this.currentId.pathDisposed;
        }

        public double DisposeDialog()
        {
            // Subtracts TestNetwork() from ClearToolbox(), with no wrapping to a 0–360 range.
            return this.ClearToolbox() - this.TestNetwork();
        }

        /// <summary>
        /// When RegisterSelection() is true, this returns DisposeDialog() unchanged. Otherwise it
        /// takes the second value from ToggleComponent and subtracts TestNetwork(), then adds 360
        /// and takes % 360. For example, 10 and 350 give (10-350+360)%360 = 20. Because C# % keeps
        /// the sign, the result is in [0,360) only when the difference is above -360.
        /// </summary>
        public double ResolveVector()
        {
            if (this.RegisterSelection())
            {
                return this.DisposeDialog();
            }
            this.ToggleComponent(out double num, out double num2);
            return (num2 - this.TestNetwork() + 360.0) % 360.0;
        }

        public double TestNetwork()
        {
            return this.currentId.containerHandle;
        }

        /// <summary>
        /// Index 0 selects the first field, and any other index (1, 2, -1 and so on) selects the
        /// second. ChangeBitmap, DisconnectStub, BuildMemory, HideSolution and ConnectMenu use the
        /// same rule.
        /// </summary>
        public bool InsertNetwork(int parentVersion)
        {
            return ((parentVersion == 0) ? this.currentId.categoryCache : this.currentId.currentManager) != 0;
        }

        public double ChangeBitmap(int parentVersion)
        {
            if (parentVersion == 0)
            {
                return this.currentId.parentFilter;
            }
            return this.currentId.firstWindow;
        }

        public double DisconnectStub(int parentVersion)
        {
            if (parentVersion == 0)
            {
                return this.currentId.parentWrapper;
            }
            return this.currentId.childCancel;
        }

        public double CloseWindow()
        {
            return (double)this.currentId.parentMessage;
        }

        public double BuildMemory(int parentVersion)
        {
            if (parentVersion == 0)
            {
                return this.currentId.categoryCollection;
            }
            return this.currentId.nextLock;
        }

        /// <summary>
        /// Multiplies the chosen field by the fixed factor 26; a field value of 2.5 gives 65.
        /// </summary>
        public double HideSolution(int parentVersion)
        {
            double num = 26.0;
            double result;
            if (parentVersion == 0)
            {
                result = num * this.currentId.filterSet;
            }
            else
            {
                result = num * this.currentId.uriInitialized;
            }
            return result;
        }

        public double ConnectMenu(int parentVersion)
        {
            if (parentVersion == 0)
            {
                return (double)this.currentId.windowInitialized;
            }
            return (double)this.currentId.syncObjectID;
        }

        /// <summary>
        /// True when currentId.parentVersion is nonzero. ResolveVector uses this to choose its
        /// branch.
        /// </summary>
        public bool RegisterSelection()
        {
            return this.currentId.parentVersion != 0;
        }

        /// <summary>
        /// Reads the sim-side value that ExitSelection compares against before it changes
        /// outputHandle.activePath through OrderCommand.
        /// </summary>
        public bool ExtractTemplate()
        {
            return this.currentId.lockCache != 0;
        }

        /// <summary>
        /// Sums the entries whose value is above zero. An empty list gives 0 kg.
        /// </summary>
        public Weight RemoveToolbar()
        {
            double num = 0.0;
            // Zero and negative entries are skipped, and entries sharing a name are each added.
            // For example, (a,5), (b,-2), (a,3) gives 8 kg.
            var enumerable = from item in this.ViewMenuItem
                            where item.Item2 > 0.0
                            select item;
            foreach (Tuple<string, double> tuple in enumerable)
            {
                num += tuple.Item2;
            }
            return Weight.fromKg(num);
        }

        public double RemoveSymbol()
        {
            // Returns managerLength with its sign flipped, so 3 gives -3.
            return -(double)this.currentId.managerLength;
        }

        /// <summary>
        /// Copies the whole of currentId into a new ReferenceHelper, overrides only dataAvailable,
        /// and sends it as AttitudeStruct. The other fields go back with the values last read.
        /// </summary>
        public void RemoveSymbol(double parentVersion)
        {
            PcitureLayout.ReferenceHelper data = new PcitureLayout.ReferenceHelper(this.currentId)
            {
                dataAvailable = parentVersion
            };
            if (nextValues != null)
            {
                try
                {
                    nextValues.SetDataOnSimObject(DEFINITIONS.AttitudeStruct, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(21542), ex);
                }
            }
        }

        public double AllocateRegistry()
        {
            return (double)this.currentId.logID;
        }

        /// <summary>
        /// Subtracts the fixed 14.7 from activePath; 20 gives 5.3.
        /// </summary>
        public double CleanFile()
        {
            return this.currentId.activePath - 14.7;
        }

        /// <summary>
        /// Moves the user aircraft to the given position. The position is stored in activeVariable
        /// before anything else, even when there is no connection. Pitch is sent with its sign
        /// flipped, and speed is truncated to a whole uint. Remove(true) sends the FreezeStructAlt
        /// data before the reposition is sent, and a RELOAD event follows only for on-ground
        /// positions.
        /// </summary>
        public void OrderVector(CyvoTor.Position parentVersion, bool propStoreLength)
        {
            this.activeVariable = parentVersion;
            SIMCONNECT_DATA_INITPOSITION data = default(SIMCONNECT_DATA_INITPOSITION);
            Menu.DisableDisk(ref data);
            data.Latitude = parentVersion.lat;
            data.Longitude = parentVersion.lon;
            data.Altitude = parentVersion.altitude;
            data.Pitch = -parentVersion.pitch;
            data.Bank = parentVersion.bank;
            data.Heading = parentVersion.heading;
            data.OnGround = (parentVersion.onGround ? 1u : 0u);
            data.Airspeed = (uint)parentVersion.speed;
            SIMCONNECT_DATA_INITPOSITION initPosition = data;
            if (nextValues != null)
            {
                try
                {
                    this.Remove(true);
                    nextValues.SetDataOnSimObject(DEFINITIONS.RepositionStruct, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, initPosition);
                    if (parentVersion.onGround)
                    {
                        nextValues.TransmitClientEvent(0u, SIM_EVENTS.RELOAD, 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                    }
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65314), ex);
                }
            }
        }

        public double CopyPane()
        {
            return (double)this.currentId.outputMap;
        }

        /// <summary>
        /// Values above 50 while childSession is set only make sure OrderCommand(true) has been
        /// applied, judged by the sim-side ExtractTemplate(). They are not stored. In every other
        /// case the flag is cleared first if the sim reports it set, and the value is stored as a
        /// fraction: 75 becomes 0.75. That fraction goes in keywordsMap when propStoreLength is 0,
        /// and in dataAvailable otherwise. The writes are only staged in outputHandle and are not
        /// sent here.
        /// </summary>
        public void ExitSelection(int parentVersion, int propStoreLength)
        {
            if (this.childSession && parentVersion > 50)
            {
                if (!this.ExtractTemplate())
                {
                    this.OrderCommand(true);
                }
                return;
            }
            if (this.ExtractTemplate())
            {
                this.OrderCommand(false);
            }
            if (propStoreLength == 0)
            {
                // Dividing by 100.0 makes this double division, so 7 gives 0.07 rather than 0.
                this.outputHandle.keywordsMap = parentVersion / 100.0;
                return;
            }
            this.outputHandle.dataAvailable = parentVersion / 100.0;
        }

        public void OpenPackage(double parentVersion)
        {
            this.InsertXmlFile(parentVersion);
        }

        public void TogglePlugin(int parentVersion)
        {
        }

        /// <summary>
        /// A value of true writes 0 and false writes 100, into the slot chosen by the index (0 or
        /// any other). The whole rootNode field is then sent, so the other slot keeps and resends
        /// its last value.
        /// </summary>
        public void FormatPage(int parentVersion, bool propStoreLength)
        {
            if (parentVersion == 0)
            {
                this.rootNode.parentVersion = (propStoreLength ? 0 : 100);
            }
            else
            {
                this.rootNode.propStoreLength = (propStoreLength ? 0 : 100);
            }
            if (nextValues != null)
            {
                try
                {
                    nextValues.SetDataOnSimObject(DEFINITIONS.EngineFail, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, this.rootNode);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65335), ex);
                }
            }
        }

        /// <summary>
        /// A new ProcessEditor is built on every call, so only the given value is sent.
        /// </summary>
        public void InsertToolbox(int parentVersion)
        {
            if (nextValues != null)
            {
                try
                {
                    nextValues.SetDataOnSimObject(DEFINITIONS.flapControlStruct, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, new PcitureLayout.ProcessEditor
                    {
                        parentVersion = parentVersion
                    });
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65368), ex);
                }
            }
        }

        /// <summary>
        /// previousCancel is a field, so the last value persists between calls; true is stored as 1
        /// and false as 0.
        /// </summary>
        public void OpenEmulator(bool parentVersion)
        {
            this.previousCancel.parentVersion = (parentVersion ? 1 : 0);
            if (nextValues != null)
            {
                try
                {
                    nextValues.SetDataOnSimObject(DEFINITIONS.FreezeStruct, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, this.previousCancel);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65385), ex);
                }
            }
        }

        /// <summary>
        /// A new SymbolContext is built on each call, with true as 1 and false as 0. OrderVector
        /// relies on this to send 1 before it repositions.
        /// </summary>
        public void Remove(bool parentVersion)
        {
            PcitureLayout.SymbolContext data = new PcitureLayout.SymbolContext
            {
                parentVersion = (parentVersion ? 1 : 0)
            };
            if (nextValues != null)
            {
                try
                {
                    nextValues.SetDataOnSimObject(DEFINITIONS.FreezeStructAlt, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65416), ex);
                }
            }
        }

        /// <summary>
        /// Returns early with no connection, or when queryInstance is 0. The three values in
        /// syncObjectMap are seeded from currentId on the first use, while all three are zero. The
        /// chosen field for the index (0, 1 or other) is multiplied by 3.05672001235. The input
        /// divided by that result is stored, and the whole struct is then sent.
        /// </summary>
        public void UncheckFunction(int parentVersion, double propStoreLength)
        {
            if (nextValues == null)
            {
                return;
            }
            if (this.currentId.queryInstance == 0.0)
            {
                return;
            }
            if (this.syncObjectMap.keywordsMap == 0.0 && this.syncObjectMap.parentVersion == 0.0 && this.syncObjectMap.propStoreLength == 0.0)
            {
                this.syncObjectMap.propStoreLength = this.currentId.colorMap;
                this.syncObjectMap.parentVersion = this.currentId.generatorInstance;
                this.syncObjectMap.keywordsMap = this.currentId.dataHandle;
            }
            // Only queryInstance is checked for zero above. For index 0 or 2 a zero field makes
            // the double division give infinity, or NaN when the input is also 0.
            double num = (parentVersion == 0) ? this.currentId.addressHandle : ((parentVersion == 1) ? this.currentId.queryInstance : this.currentId.containerSet);
            // Worked example: for index 1 with queryInstance 100, num is 305.672. An input of
            // 611.344 then stores 2.0.
            num *= 3.05672001235;
            if (parentVersion == 0)
            {
                this.syncObjectMap.parentVersion = propStoreLength / num;
            }
            else if (parentVersion == 1)
            {
                this.syncObjectMap.propStoreLength = propStoreLength / num;
            }
            else
            {
                this.syncObjectMap.keywordsMap = propStoreLength / num;
            }
            try
            {
                nextValues.SetDataOnSimObject(DEFINITIONS.fuelControlStruct, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, this.syncObjectMap);
            }
            catch (Exception ex)
            {
                BeldaLor.Log.log(NetworkConverter.AttachTemplate(65441), ex);
            }
        }

        /// <summary>
        /// Records the state in outputMap at the given index, then mirrors it as 1.0 or 0.0 in
        /// namesAvailable for index 0, or namesInitialized for any other index. Nothing is sent
        /// here.
        /// </summary>
        public void CloseDatabase(int parentVersion, bool propStoreLength, bool keywordsMap)
        {
            this.outputMap[parentVersion] = propStoreLength;
            if (parentVersion == 0)
            {
                this.outputHandle.namesAvailable = (double)((propStoreLength ? 1 : 0));
                return;
            }
            this.outputHandle.namesInitialized = (double)((propStoreLength ? 1 : 0));
        }

        public void CopyActivator(bool parentVersion)
        {
            // Inverted mapping: true stores 0 and false stores 1.
            this.outputHandle.managerLength = (parentVersion ? 0 : 1);
        }

        public void ProcessPage(PartitionHelper parentVersion)
        {
        }

        /// <summary>
        /// Each key read below must be present in the dictionary, because the Dictionary indexer
        /// throws KeyNotFoundException for a missing key. That throw happens before the try block.
        /// The ten-entry snapshot, whose second slot is always false, is cloned and stored in
        /// colorLength through SelectionSerializer.DisableDisk. The eight events are sent only when
        /// there is a connection and pathDisposed, DisposeToolbox and
        /// Core.DiskDesigner.parentVersion are all true.
        /// </summary>
        public void GenerateEditor(Dictionary<GlobalEntityEnum, bool> parentVersion)
        {
            bool[] states = new bool[]
            {
                parentVersion[GlobalEntityEnum.NOSEWHEEL_STEER_MODE_NORMAL],
                false,
                parentVersion[GlobalEntityEnum.SIMVAR_NOSEWHEEL_LEVER_ON],
                parentVersion[GlobalEntityEnum.SIMVAR_NOSEWHEEL_LEVER_POS],
                parentVersion[GlobalEntityEnum.SIMVAR_LANDINGLIGHTS_MODE_ON],
                parentVersion[GlobalEntityEnum.SIMVAR_LANDINGLIGHTS_MODE_RETRACT],
                parentVersion[GlobalEntityEnum.SIMVAR_LANDINGLIGHTS_MODE_ON2],
                parentVersion[GlobalEntityEnum.SIMVAR_LANDINGLIGHTS_MODE_RETRACT2],
                parentVersion[GlobalEntityEnum.SIMVAR_LANDINGLIGHTS_MODE_RHTILT],
                parentVersion[GlobalEntityEnum.SIMVAR_LANDINGLIGHTS_MODE_LHTILT]
            };
            this.colorLength = SelectionSerializer.DisableDisk(states.Clone());
            if (nextValues != null)
            {
                if (this.pathDisposed)
                {
                    if (this.DisposeToolbox && Core.DiskDesigner.parentVersion)
                    {
                        // A throw from any event skips the events after it. Those already sent
                        // stay sent, and one log entry is written.
                        try
                        {
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.PROSIM_LL_FIXED_LEFT, parentVersion[GlobalEntityEnum.SIMVAR_LANDINGLIGHTS_MODE_RHTILT] ? 1u : 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.PROSIM_LL_FIXED_RIGHT, parentVersion[GlobalEntityEnum.SIMVAR_LANDINGLIGHTS_MODE_LHTILT] ? 1u : 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.PROSIM_LL_RETRACT_LEFT, parentVersion[GlobalEntityEnum.SIMVAR_NOSEWHEEL_LEVER_ON] ? 1u : 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.PROSIM_LL_RETRACT_RIGHT, parentVersion[GlobalEntityEnum.SIMVAR_NOSEWHEEL_LEVER_OFF] ? 1u : 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.PROSIM_RWY_TURN_LEFT, parentVersion[GlobalEntityEnum.SIMVAR_NOSEWHEEL_LEVER_POS] ? 1u : 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.PROSIM_RWY_TURN_RIGHT, parentVersion[GlobalEntityEnum.SIMVAR_NOSEWHEEL_LEVER_POS2] ? 1u : 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.PROSIM_WHEEL_WELL_LIGHTS, parentVersion[GlobalEntityEnum.SIMVAR_NOSEWHEEL_LEVER_AUTO_POS] ? 1u : 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.PROSIM_WING_LIGHTS, parentVersion[GlobalEntityEnum.NOSEWHEEL_STEER_MODE_OFF] ? 1u : 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        }
                        catch (Exception ex)
                        {
                            BeldaLor.Log.log(NetworkConverter.AttachTemplate(65456), ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like RemoveSymbol(double), but overrides propStoreLength and sends only when
        /// pathDisposed is true.
        /// </summary>
        public void SplitAssembly(double parentVersion)
        {
            PcitureLayout.ReferenceHelper data = new PcitureLayout.ReferenceHelper(this.currentId)
            {
                propStoreLength = parentVersion
            };
            if (nextValues != null)
            {
                if (this.pathDisposed)
                {
                    try
                    {
                        nextValues.SetDataOnSimObject(DEFINITIONS.AttitudeStruct, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
                    }
                    catch (Exception ex)
                    {
                        BeldaLor.Log.log(NetworkConverter.AttachTemplate(65491), ex);
                    }
                }
            }
        }

        public void ChangeActivator(CameraPOV parentVersion)
        {
            if (nextValues != null)
            {
                try
                {
                    // The six offsets are passed in the order SimConnect's CameraSetRelative6DOF
                    // takes them: X, Y, Z, pitch, bank, heading.
                    nextValues.CameraSetRelative6DOF(parentVersion.offsetX, parentVersion.offsetY, parentVersion.offsetZ, parentVersion.offsetPitch, parentVersion.offsetBank, parentVersion.offsetHeading);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65518), ex);
                }
            }
        }

        public void InsertIcon(bool parentVersion)
        {
            this.childSession = parentVersion;
        }

        /// <summary>
        /// Only stages the value in outputHandle.activePath (true is 1); ExitSelection reads the
        /// sim side through ExtractTemplate().
        /// </summary>
        public void OrderCommand(bool parentVersion)
        {
            this.outputHandle.activePath = (parentVersion ? 1 : 0);
        }

        public void ListPane(bool parentVersion)
        {
            if (nextValues != null)
            {
                try
                {
                    // Unlike the other events here, this one goes to Group1 with the DEFAULT flag
                    // rather than the priority group.
                    nextValues.TransmitClientEvent(0u, parentVersion ? SIM_EVENTS.ADDITIONAL_VIEW_1 : SIM_EVENTS.ADDITIONAL_VIEW_2, 1u, PcitureLayout.Event_Groups.Group1, SIMCONNECT_EVENT_FLAG.DEFAULT);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65545), ex);
                }
            }
        }

        /// <summary>
        /// Validates a frequency or code string for the given radio and sends the matching set
        /// event. It returns false on a bad prefix, a value out of range, or any parse exception,
        /// since a non-hex digit makes Convert throw. It returns true after a send, and also when
        /// there is no connection. Radios outside NAV, COM and XPDR are handled only when
        /// keywordsMap is true; otherwise they return true and nothing is sent.
        /// </summary>
        public bool SearchComponent(RadioIDEnum parentVersion, string propStoreLength, bool keywordsMap)
        {
            try
            {
                if (parentVersion == RadioIDEnum.NAV1 || parentVersion == RadioIDEnum.NAV2 || parentVersion == RadioIDEnum.COM1 || parentVersion == RadioIDEnum.COM2)
                {
                    if (!propStoreLength.StartsWith(NetworkConverter.AttachTemplate(20408)))
                    {
                        return false;
                    }
                    string[] array = propStoreLength.Split(new char[] { '.' });
                    // The first character of the whole part is dropped, and the rest is read as
                    // hex. For example, "113" gives "13", which is 0x13, or 19.
                    ushort num2 = (ushort)Convert.ToInt32(array[0].Substring(1), 16);
                    ushort num3 = 0;
                    if (array.Length > 1)
                    {
                        // The fraction is forced to two digits: "5" becomes "50" and "455" becomes
                        // "45". Each is then read as hex, so "45" gives 0x45, or 69.
                        if (array[1].Length == 1)
                        {
                            array[1] = array[1] + "0";
                        }
                        else if (array[1].Length > 2)
                        {
                            array[1] = array[1].Substring(0, 2);
                        }
                        num3 = (ushort)Convert.ToInt32(array[1], 16);
                    }
                    // The whole part goes in the high byte and the fraction in the low byte; 19
                    // and 69 give 0x1345, or 4933.
                    ushort num4 = (ushort)((int)num2 << 8 | (int)num3);
                    if (parentVersion == RadioIDEnum.NAV1 || parentVersion == RadioIDEnum.NAV2)
                    {
                        // 8 to 23 is 0x08 to 0x17, meaning whole parts whose last two characters
                        // run from "08" to "17".
                        if (num2 < 8 || num2 > 23)
                        {
                            return false;
                        }
                        // keywordsMap chooses the WHOLE_SET event, and otherwise the plain SET
                        // event.
                        SIM_EVENTS id = keywordsMap ? ((parentVersion == RadioIDEnum.NAV1) ? SIM_EVENTS.NAV1_WHOLE_SET : SIM_EVENTS.NAV2_WHOLE_SET) : ((parentVersion == RadioIDEnum.NAV1) ? SIM_EVENTS.NAV1_SET : SIM_EVENTS.NAV2_SET);
                        if (nextValues != null)
                        {
                            nextValues.TransmitClientEvent(0u, id, (uint)num4, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        }
                    }
                    else
                    {
                        // 24 to 54 is 0x18 to 0x36, meaning last two characters from "18" to "36".
                        if (num2 < 24 || num2 > 54)
                        {
                            return false;
                        }
                        SIM_EVENTS id2 = keywordsMap ? ((parentVersion == RadioIDEnum.COM1) ? SIM_EVENTS.COM1_WHOLE_SET : SIM_EVENTS.COM2_WHOLE_SET) : ((parentVersion == RadioIDEnum.COM1) ? SIM_EVENTS.COM1_SET : SIM_EVENTS.COM2_SET);
                        if (nextValues != null)
                        {
                            nextValues.TransmitClientEvent(0u, id2, (uint)num4, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        }
                    }
                }
                else if (parentVersion == RadioIDEnum.XPDR)
                {
                    // The code is read as hex, so "7777" gives 30583, the upper bound, and "7778"
                    // is rejected.
                    ushort num = (ushort)Convert.ToInt32(propStoreLength, 16);
                    if (num < 0 || num > 30583)
                    {
                        return false;
                    }
                    if (nextValues != null)
                    {
                        nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETXPDR, (uint)num, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                    }
                }
                else if (keywordsMap)
                {
                    double num5;
                    if (!double.TryParse(propStoreLength, out num5))
                    {
                        return false;
                    }
                    if (num5 < 190.0 || num5 > 1750.0)
                    {
                        return false;
                    }
                    // The decimal digits of value × 10000 are reread as hex nibbles: 350.5 becomes
                    // "3505000", which is 0x3505000. A value with more than four decimal places
                    // leaves a point in the string, so Convert throws and the catch returns false.
                    uint num6 = Convert.ToUInt32((num5 * 10000.0).ToString(), 16);
                    // Any radio other than ADF1 that reaches this point gets the ADF2 event.
                    SIM_EVENTS id3 = (parentVersion == RadioIDEnum.ADF1) ? SIM_EVENTS.ADF_COMPLETE_SET : SIM_EVENTS.ADF2_COMPLETE_SET;
                    if (nextValues != null)
                    {
                        nextValues.TransmitClientEvent(0u, id3, num6, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                    }
                }
            }
            catch (Exception ex)
            {
                BeldaLor.Log.log(NetworkConverter.AttachTemplate(65562), ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds 180 and takes % 360: 90 gives 270 and 270 gives 90. Since % keeps the sign, -200
        /// gives -20. The result goes into the slot chosen by the index, and the whole queryHandle
        /// field is then sent.
        /// </summary>
        public void SortIcon(int parentVersion, int propStoreLength)
        {
            if (parentVersion == 0)
            {
                this.queryHandle.parentVersion = (propStoreLength + 180) % 360;
            }
            else
            {
                this.queryHandle.propStoreLength = (propStoreLength + 180) % 360;
            }
            if (nextValues != null)
            {
                try
                {
                    nextValues.SetDataOnSimObject(DEFINITIONS.OBSControlStruct, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, this.queryHandle);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65587), ex);
                }
            }
        }

        /// <summary>
        /// OpenCondition() reads currentId.filterDisposed. For 3, SETPUSHBACK is sent only when
        /// that state is not 3. For other values, SETPUSHBACK is sent once more after the
        /// conditional send, and then SELECT_1 for 1 or SELECT_2 for 2. For example, 1 with a state
        /// of 0 sends SETPUSHBACK, SETPUSHBACK, SELECT_1.
        /// </summary>
        public void ExitControl(int parentVersion)
        {
            if (nextValues != null)
            {
                try
                {
                    if (parentVersion == 3)
                    {
                        if (this.OpenCondition() != 3)
                        {
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETPUSHBACK, 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        }
                    }
                    else
                    {
                        if (this.OpenCondition() != 3)
                        {
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETPUSHBACK, 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        }
                        nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETPUSHBACK, 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        if (parentVersion == 1)
                        {
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.SELECT_1, 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        }
                        else if (parentVersion == 2)
                        {
                            nextValues.TransmitClientEvent(0u, SIM_EVENTS.SELECT_2, 0u, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        }
                    }
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65612), ex);
                }
            }
        }

        public void InsertXmlFile(double parentVersion)
        {
            this.outputHandle.parentVersion = parentVersion;
        }

        /// <summary>
        /// Stores a percentage as a fraction, so 45 becomes 0.45; ResolvePath and IncreaseSymbol
        /// read it back (0.45 × 100 gives 45).
        /// </summary>
        public void CleanVector(float parentVersion, bool propStoreLength)
        {
            this.outputHandle.propStoreLength = parentVersion / 100.0;
        }

        public bool ResolvePath()
        {
            return this.outputHandle.propStoreLength > 0.0;
        }

        public double IncreaseSymbol()
        {
            return this.outputHandle.propStoreLength * 100.0;
        }

        public void ShowPath(bool parentVersion)
        {
            if (nextValues != null)
            {
                try
                {
                    // Sends 1 for true and 0 for false.
                    nextValues.TransmitClientEvent(0u, SIM_EVENTS.SLEW_SET, (uint)(parentVersion ? 1 : 0), PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65635), ex);
                }
            }
        }

        /// <summary>
        /// Each axis input is negated and scaled by 16383, then truncated to uint; -1 gives 16383
        /// and -0.5 gives 8191. Forward is sent before side.
        /// </summary>
        public void ShowPath(double parentVersion, double propStoreLength)
        {
            if (nextValues != null)
            {
                try
                {
                    nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETSLEW_FWD, (uint)(-parentVersion * 16383.0), PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                    nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETSLEW_SIDE, (uint)(-propStoreLength * 16383.0), PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65635), ex);
                }
            }
        }

        public void CleanFunction(double parentVersion)
        {
            if (nextValues != null)
            {
                try
                {
                    // Uses the same scaling as the slew axes in ShowPath(double, double); -0.25
                    // gives 4095.
                    nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETSLEW_ALT, (uint)(-parentVersion * 16383.0), PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65650), ex);
                }
            }
        }
    }
}

/*
 * Implements ImageType on top of a single Line snapshot held in state. OrderVector copies a
 * position into that snapshot, or EditAddin replaces the whole snapshot from XML. Getters then
 * read its fields directly or derive values from them. The derived values include a pressure
 * computed from altitude, a heading corrected by magnetic variation, and an engine figure that
 * combines throttle, air data and that pressure. Radio queries look up
 * PathTree.EditClient.currentId by BeldaLor.RadioIDEnum and usually pass the snapshot's latitude
 * and longitude. Many remaining members return fixed values or do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace ZenreVio
{
    #region Types with No Dependencies


    internal sealed class VectorType : ImageType
    {

        /// <summary>
        /// Ordered table of the values SaveSymbol may take. InsertToolbox writes detents[index] and
        /// Enable maps a value back to its position, so an index outside 0..13 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static int[] detents = { 12, 13, 14, 15, 16, 18, 20, 21, 22, 25, 26, 27, 28, 30 };
        private bool controlsDisabled = false;
        private bool throttleDisabled = false;
        private bool pitchDisconnected = false;
        private bool rollDisconnected = false;
        private bool fuelFrozen = false;
        /// <summary>
        /// The only source of live data for the getters. OrderVector updates its fields in place,
        /// while EditAddin swaps in a freshly deserialized object, so references held elsewhere to
        /// the old Line stop being updated.
        /// </summary>
        private Line state = new Line();
        /// <summary>
        /// Two slots, written by CloseDatabase and read by DisconnectComponent; any index other
        /// than 0 or 1 throws.
        /// </summary>
        private bool[] flags = new bool[2];
        public VectorType() { }

        public bool disableControls
        {
            get { return controlsDisabled; }
            set { controlsDisabled = value; }
        }


        public bool disableThrottle
        {
            get { return throttleDisabled; }
            set { throttleDisabled = value; }
        }


        public bool cmdDisconnectPitch
        {
            get { return pitchDisconnected; }
            set { pitchDisconnected = value; }
        }

        public bool cmdDisconnectRoll
        {
            get { return rollDisconnected; }
            set { rollDisconnected = value; }
        }

        public double RegisterTreeNode()
        {
            return 0;
        }

        public double CleanLine()
        {
            return 0;
        }

        public bool AllocatePage(int index)
        {
            return false;
        }

        public string UpdateSolution()
        {
            return NetworkConverter.AttachTemplate(47132);
        }

        public string RemoveSolution()
        {
            return "";
        }


        public bool CopyPciture => true;


        // altimeters
        public double ReduceProject()
        {
            // Pressure in pascals from QuoteWindow, which OrderVector fills from
            // position.altitude. Below 10,000 it is linear from 1013.25 hPa, e.g. 3,200 gives
            // (1013.25 - 100) * 100 = 91,325. From 10,000 up a second line is used, e.g. 20,000
            // becomes 10,000 after the subtraction and gives (696.817 - 183.3576) * 100 =
            // 51,345.94.
            double alt = state.QuoteWindow;
            if (alt < 10_000)
                return (1013.25 - (alt / 32.0)) * 100.0;
            alt -= 10_000;
            return (696.8170 - 458.394 * alt / 25_000.0) * 100.0;
        }
        public double ResolveImage()
        {
            return state.GenerateAssistant;
        }
        public double QuoteDirectory()
        {
            return CloseWindow();
        }

        public double AllocateClient()
        {
            return state.QuoteWindow;
        }

        public double CheckFunction()
        {
            return state.ClearStore;
        }
        public double FormatPane()
        {
            return state.ClearContext;
        }



        public bool BuildBuilder(int index)
        {
            return state.BuildStub[index];
        }

        public void CleanPane(int tank, BeldaLor.Weight amount)
        {
            // _fuel holds whole units per tank. amount.kg is rounded before subtracting, so 12.6
            // kg removes 13 and 12.4 kg removes 12.
            int[] fuel = state._fuel;
            fuel[tank] -= (int)Math.Round(amount.kg);
            // The adjusted array is handed back through the ChangeLine setter rather than relying
            // on the in-place edit alone.
            state.ChangeLine = fuel;
        }



        public void TestStream()
        {
        }



        public double ClearForm(int index)
        {
            return state.LoadResource[index];
        }



        public double AddGroup()
        {
            return 0;
        }



        public bool RegisterDatabase()
        {
            // True only when SaveSymbol is exactly 0, which is not one of the detents entries.
            return state.SaveSymbol == 0;
        }
        public bool OrderAddin()
        {
            // True for any SaveSymbol of 30 or more; 30 is the last detents entry.
            return state.SaveSymbol >= 30;
        }

        public double Enable(int index)
        {
            // Returns the position of SaveSymbol in detents, e.g. 20 gives 6 and 30 gives 13. A
            // value not in the table, including 0, gives -1.
            return Array.IndexOf(detents, state.SaveSymbol);
        }

        public double[] DisableActivity()
        {
            return new double[6];
        }

        public double FreeDevice(int index)
        {
            return state._fuel[index];
        }

        public double RegisterDeployment(int index)
        {
            return state.SelectReference[index];
        }

        public DateTime PrintResource()
        {
            return DateTime.Now;
        }

        public bool DisconnectBitmap()
        {
            return state.SearchBuilder;
        }

        public bool DisconnectBitmap(int index)
        {
            return state.SearchBuilder;
        }


        public bool RegisterDirectory(int index)
        {
            return false;
        }



        public string BatchBuildAssembly(int index)
        {
            // Index 0 selects Left and any other index selects Right. A radio missing from
            // currentId makes the dictionary indexer throw KeyNotFoundException.
            Dictionary<BeldaLor.RadioIDEnum, QueueConverter> radio = PathTree.EditClient.currentId;
            return radio[
                   index == 0
                       ? BeldaLor.RadioIDEnum.Left
                       : BeldaLor.RadioIDEnum.Right].activeString;
        }


        public string FormatActivity(int index, bool active)
        {
            Dictionary<BeldaLor.RadioIDEnum, QueueConverter> radio = PathTree.EditClient.currentId;
            // Index 0 maps to BackupLeft and every other index to BackupRight; active chooses
            // between the active and standby strings.
            QueueConverter result = radio[
                index == 0
                    ? BeldaLor.RadioIDEnum.BackupLeft
                    : BeldaLor.RadioIDEnum.BackupRight];
            return active
                       ? result.activeString
                       : result.standbyString;
        }

        public double ClearConnection(int index)
        {
            Dictionary<BeldaLor.RadioIDEnum, QueueConverter> radio = PathTree.EditClient.currentId;
            // Index 0 queries NAV1 and any other index NAV2. The radio receives the aircraft
            // latitude (DeployStub) and longitude (CloseSymbol), as OrderVector assigns them.
            return radio[
                       index == 0
                           ? BeldaLor.RadioIDEnum.NAV1
                           : BeldaLor.RadioIDEnum.NAV2].
                   SaveXmlFile(state.DeployStub, state.CloseSymbol);
        }

        public double FindBuilder()
        {
            return state.SaveBookmark;
        }

        public void ListAssistant(double value)
        {
            state.SaveBookmark = value;
        }

        public double ReduceForm()
        {
            return 0;
        }

        public double UnregisterToolbar()
        {
            return 0;
        }

        public void ExitBitmap(double value)
        {
        }

        public double RemoveMenu()
        {
            return 0;
        }

        public void SaveXmlFile(double value)
        {
        }

        public bool ListAspect(int index)
        {
            return false;
        }

        public double OpenComponent(int index)
        {
            return 0;
        }

        public double ConnectClient(int index)
        {
            return 0;
        }

        public int OpenEditor()
        {
            return 0;
        }

        public string CleanOutline(int index, bool active)
        {
            Dictionary<BeldaLor.RadioIDEnum, QueueConverter> radio = PathTree.EditClient.currentId;
            QueueConverter result = radio[
                       index == 0
                           ? BeldaLor.RadioIDEnum.NAV1
                           : BeldaLor.RadioIDEnum.NAV2];
            return active
                ? result.activeString
                : result.standbyString;
        }

        public string UncheckImage(int index)
        {
            // Unlike the neighbouring methods, index is cast straight to RadioIDEnum, so it must
            // equal the numeric value of a key present in currentId.
            return PathTree.EditClient.currentId[(BeldaLor.RadioIDEnum)index].
                ProcessAction(state.DeployStub, state.CloseSymbol);
        }

        public double[] DetachConnection()
        {
            double[] result = new double[4];
            // Fills slots 0 and 1 from NAV1 and slots 2 and 3 from NAV2, with the first two out
            // values of EditAddin in each pair. The third out value (validity) is discarded, so an
            // invalid station still writes whatever the radio reports.
            PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.NAV1].
                EditAddin(state.DeployStub, state.CloseSymbol,
                                        out result[0], out result[1], out _);
            PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.NAV2].
                EditAddin(state.DeployStub, state.CloseSymbol,
                                        out result[2], out result[3], out _);
            return result;
        }

        public float ListOutline(int index)
        {
            Dictionary<BeldaLor.RadioIDEnum, QueueConverter> radio = PathTree.EditClient.currentId;
            radio[
                    index == 0
                        ? BeldaLor.RadioIDEnum.NAV1
                        : BeldaLor.RadioIDEnum.NAV2].
                EditAddin(state.DeployStub, state.CloseSymbol,
                                        out double stationLat, out double stationLon, out _);
            // Takes the true bearing from the aircraft position to the tuned station, converts it
            // to magnetic at the aircraft position, and narrows the result to float. The validity
            // flag from EditAddin is ignored here.
            return (float)CyvoTor.MagDec.instance.trueToMagnetic(
                BeldaLor.util.trueBearing(state.DeployStub, state.CloseSymbol, stationLat, stationLon),
                state.DeployStub, state.CloseSymbol);
        }

        public bool InsertNetwork(int index)
        {
            // Tests the lowest bit of the byte from FreePane, so 1 or 3 gives true and 0 or 2
            // gives false.
            return (FreePane(index) & 1) != 0;
        }

        public byte FreePane(int index)
        {
            // Always queries NAV1; the index argument is not used in choosing the radio.
            return PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.NAV1].BatchBuildLine(
                state.DeployStub, state.CloseSymbol);
        }

        public byte ExitStream(int index)
        {
            Dictionary<BeldaLor.RadioIDEnum, QueueConverter> radio = PathTree.EditClient.currentId;
            radio[
                    index == 0
                        ? BeldaLor.RadioIDEnum.NAV1
                        : BeldaLor.RadioIDEnum.NAV2].
                EditAddin(state.DeployStub, state.CloseSymbol,
                                        out double stationLat, out double stationLon, out bool validity);
            // An invalid station yields 0. Otherwise the sign of the cross-track error picks the
            // code: negative gives 1, zero or positive gives 2. The error is computed against
            // course1 for index 0 and course2 for any other index.
            if (!validity)
                return 0;
            return (byte)(BeldaLor.util.crossTrackError(stationLat, stationLon, index == 0
                ? state.course1
                : state.course2, state.DeployStub, state.CloseSymbol) < 0 ? 1 : 2);
        }

        public int OpenCondition()
        {
            return 3;
        }

        public double AddDomain()
        {
            return state.CloneDeployment;
        }

        public double ViewServer()
        {
            return 100;
        }

        public string OpenProject()
        {
            return PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.Off].activeString;
        }

        public double BuildBitmap()
        {
            // Divides by 1.94384449, the number of knots in one metre per second, so a stored
            // 19.4384449 returns 10.
            return state.EditClient / 1.94384449;
        }


        public double ClearToolbox()
        {
            // Heading (RemoveTreeNode) minus the magnetic variation at the current position, e.g.
            // heading 90 with variation 5 returns 85.
            return state.RemoveTreeNode - TestNetwork();
        }

        public bool AddOutline()
        {
            return false;
        }

        public bool BatchBuildXmlFile()
        {
            return false;
        }

        public double TestPciture()
        {
            return state.DeployStub;
        }
        public bool OpenOptions => true;

        public TimeSpan DisconnectReference()
        {
            // Uses local wall-clock hours, minutes and seconds only, so milliseconds and the date
            // are dropped. The overload taking a TimeSpan does nothing.
            return new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
        }

        public void DisconnectReference(TimeSpan time)
        {
        }

        public double SelectAction()
        {
            return state.CloseSymbol;
        }

        public double RegisterActivator()
        {
            return PackageDictionary.LoadDrive(state.QuoteWindow, state.GenerateAssistant);
        }

        public double DisposeDialog()
        {
            return state.RemoveTreeNode;
        }

        public double TestNetwork()
        {
            return CyvoTor.MagDec.instance.magVar(state.DeployStub, state.CloseSymbol);
        }

        public double ChangeBitmap(int index)
        {
            return state.ResolveMethod[index];
        }

        public double DisconnectStub(int index)
        {
            return state.PrintRegistry[index];
        }

        public double CloseWindow()
        {
            // Altitude is truncated to int before the lookup, so 1,999.9 is passed as 1,999.
            // QuoteDirectory and GenerateDockingPane both build on this value.
            return PackageDictionary.ConnectCommand((int)state.QuoteWindow);
        }

        public double BuildMemory(int index)
        {
            return state.RebuildContext[index];
        }

        public double HideSolution(int index)
        {
            return state.DetachDatabase[index];
        }

        public double ConnectMenu(int index)
        {
            return state.CleanDockingPane[index];
        }

        public bool RegisterSelection()
        {
            return state.EditFunction;
        }

        public bool ExtractTemplate()
        {
            return state.EditFunction;
        }

        public bool FormatBitmap => true;

        public bool ViewMethod => false;

        public double RemoveSymbol()
        {
            return state.EnableEditor;
        }

        public double TestSymbol()
        {
            return 0;
        }

        public bool HidePath()
        {
            return false;
        }

        public void ReduceAspect(string value)
        {
        }

        public double CleanFile()
        {
            // Height above terrain: AllocateClient returns the stored altitude, from which the DEM
            // ground altitude at the current latitude and longitude is subtracted.
            return AllocateClient() - CyvoTor.DEM.instance.getGroundAlt(state.DeployStub, state.CloseSymbol);
        }

        /// <summary>
        /// Copies latitude, longitude, heading, pitch, bank and altitude into the snapshot; every
        /// position-based query reads these fields. The flag argument is not used, and other Line
        /// fields keep their previous values.
        /// </summary>
        public void OrderVector(CyvoTor.Position position, bool flag)
        {
            state.DeployStub = position.lat;
            state.CloseSymbol = position.lon;
            state.RemoveTreeNode = position.heading;
            state.EnableEditor = position.pitch;
            state.ClearContext = position.bank;
            state.QuoteWindow = position.altitude;
        }

        public void SavePage(List<ObdeTro.GlobalEntityEnum> entities)
        {
        }

        public double Find(int index)
        {
            return 0;
        }

        public void ExitSelection(int index, int value)
        {
        }

        public void PublishActivity(PackageDesigner designer)
        {
        }

        public void FormatPage(int index, bool value)
        {
        }

        public void UnregisterComponent(bool first, bool second)
        {
        }

        public void ListSelection(bool first, bool second)
        {
        }

        public void TogglePlugin(int index)
        {
        }

        public void InsertToolbox(int index)
        {
            // index chooses an entry of detents, so 6 stores 20. An index outside 0..13 throws
            // before anything is stored.
            state.SaveSymbol = detents[index];
        }

        public int ExitDialog()
        {
            return state.SaveSymbol;
        }

        public void OpenEmulator(bool value)
        {
        }

        public void UncheckFunction(int index, double value)
        {
            // The cast truncates toward zero, so 7.9 is stored as 7 and -0.5 as 0.
            state._fuel[index] = (int)value;
        }

        public void CloseDatabase(int index, bool value, bool flag)
        {
            // Only value is stored; flag has no effect.
            flags[index] = value;
        }

        public bool DisconnectComponent(int index)
        {
            return flags[index];
        }

        public void ViewToolbox(DeploymentProvider provider)
        {
        }

        public void CopyActivator(bool value)
        {
            // Stored inverted: passing true makes DisconnectBitmap report false.
            state.SearchBuilder = !value;
        }

        public void ProcessPage(PartitionHelper helper)
        {
        }

        public void BuildEmulator(bool value)
        {
        }

        public void OrderCommand(bool value)
        {
        }

        public void ListPane(bool value)
        {
        }

        public void ExitControl(int index)
        {
        }

        public bool SearchComponent(BeldaLor.RadioIDEnum radio, string text, bool flag)
        {
            return true;
        }

        public void ClearRegistry(bool value)
        {
        }

        public void CleanVector(float value, bool flag)
        {
            // The flag and value are kept side by side. ProcessAction returns the flag,
            // IncreaseSymbol returns the value, and ResolvePath reports whether the value is above
            // zero.
            state.CheckComponent = flag;
            state.UpdateEmulator = value;
        }

        public void LoadProject()
        {
        }

        public void SortAssembly(bool value)
        {
        }

        public void PrintProcess(int index, ushort value)
        {
        }

        public void ConnectForm(double value)
        {
        }

        public double QuoteStream()
        {
            return 0;
        }

        public bool ProcessAction()
        {
            return state.CheckComponent;
        }

        public bool ResolvePath()
        {
            return state.UpdateEmulator > 0;
        }

        public double IncreaseSymbol()
        {
            return state.UpdateEmulator;
        }

        public double ExitCommand()
        {
            return PackageDictionary.InsertEditor(state.GenerateAssistant,
                                                  state.QuoteWindow);
        }

        public double GenerateDockingPane()
        {
            // Adds the square of a scaled ExitCommand result to the CloseWindow value, e.g. an
            // ExitCommand of 100 gives dx 1.15 and adds 1.3225.
            double dx = ExitCommand() * 0.0115;
            return CloseWindow() + dx * dx;
        }

        public double EnableResource(int index)
        {
            // Combines the throttle value for this index with RegisterActivator and the static
            // pressure as a fraction of 101,325 Pa; at altitude 0 ReduceProject gives 101,325, so
            // the ratio is 1. InsertReference returns the same result.
            return BeldaLor.N1Prediction.throttleToN1
            (ChangeBitmap(index), RegisterActivator(), ReduceProject() / 101325.0, CloseWindow());
        }

        public double InsertReference(int index)
        {
            return EnableResource(index);
        }

        public double ResolveVector()
        {
            return state.RemoveTreeNode;
        }

        public double EditMenu()
        {
            return state.JoinEditor;
        }

        public double ConnectDrive(int index)
        {
            return state.ConnectAddin[index];
        }

        public double QuoteLine()
        {
            return 0;
        }

        public double UnregisterXmlFile()
        {
            return 0;
        }

        public TimeSpan ProcessSymbol()
        {
            // Same construction as DisconnectReference but from the UTC clock; the setter overload
            // again does nothing.
            return new TimeSpan(DateTime.UtcNow.Hour, DateTime.UtcNow.Minute, DateTime.UtcNow.Second);
        }

        public void ProcessSymbol(TimeSpan time)
        {
        }

        public bool ProcessNetwork(ObdeTro.GlobalEntityEnum entity)
        {
            return false;
        }

        public ObdeTro.CloudReport CheckBitmap()
        {
            return null;
        }

        public void ToggleComponent(out double first, out double second)
        {
            // first is pitch (EnableEditor) minus ClearStore, e.g. 5 and 2 give 3; second is
            // always 0.
            first = state.EnableEditor - state.ClearStore;
            second = 0;
        }

        public double DetachClient(int index)
        {
            return 0;
        }

        public double[] OrderResource(int index)
        {
            double[] ret = new double[2];
            // Returns the pair { 3, 0 } for every index.
            ret[0] = 3;
            return ret;
        }

        public float NavigateDatabase(int index)
        {
            // Index 1 returns course1 and every other index course2, the reverse of the mapping
            // ExitStream uses for index 0.
            return index
                == 1 ? state.course1 : state.course2;
        }

        public void EditAddin(System.Xml.Linq.XElement element)
        {
            using StringReader sr = new StringReader(element.ToString());
            // The element's XML is parsed as a Line and assigned only after Deserialize succeeds,
            // so malformed input throws InvalidOperationException and leaves the previous state in
            // place.
            XmlSerializer ser = new XmlSerializer(typeof(Line));
            Line local = (Line)ser.Deserialize(sr);
            state = local;
        }

        public bool ExtractStream()
        {
            return false;
        }

        public double BatchBuildActivity()
        {
            return 1;
        }

        public BeldaLor.Weight AllocateProject()
        {
            // Fixed weights are built from pounds through BeldaLor.Weight.fromlbs; ClearSolution
            // and RemoveToolbar below ignore their arguments in the same way.
            return BeldaLor.Weight.fromlbs(160_000);
        }

        public BeldaLor.Weight ClearSolution(int? index)
        {
            return BeldaLor.Weight.fromlbs(4250);
        }

        public BeldaLor.Weight RemoveToolbar()
        {
            return BeldaLor.Weight.fromlbs(20000);
        }

        public float JoinTemplate()
        {
            return 1;
        }

        public double HideDeployment()
        {
            return 24;
        }

        public void ChangeAction(int index, BeldaLor.Weight weight)
        {
        }

        public bool FreeTreeNode(BeldaLor.TCASAircraft aircraft)
        {
            return false;
        }

        public void SelectDatabase(SolutionContext context)
        {
        }

        public void FindAssistant(SolutionContext context)
        {
        }

        public double FreePackage()
        {
            return 0;
        }

        public void UnregisterEditor(int index, double value)
        {
        }

        public GalveVio.Weather.Observation PrintAction(string station)
        {
            return null;
        }

        public void BuildDockingPane(GalveVio.Weather.Observation observation)
        {
        }

        public void ClonePane(LineTree tree)
        {
        }

        public string ViewIcon => NetworkConverter.AttachTemplate(47147);

        public bool fuelFreeze
        {
            get { return fuelFrozen; }
            set { fuelFrozen = value; }
        }

        public void FormatPane(double value)
        {
        }

        public void RemoveSymbol(double value)
        {
        }

        public double PublishComponent()
        {
            return 100;
        }

        public double[] ToggleOptions()
        {
            double[] ret = new double[2];
            // Both entries are set to 30 in one chained assignment.
            ret[0] = ret[1] = 30.000;
            return ret;
        }

        public void ProcessPciture(double value)
        {
        }

        public void JoinTemplate(int index)
        {
        }

        public double AllocateRegistry()
        {
            return 0;
        }

        public double CopyPane()
        {
            return 0;
        }

        public bool UpdateContext()
        {
            return false;
        }

        public void ShowPath(bool value)
        {
        }

        public void ShowPath(double first, double second)
        {
        }

        public void SplitAssembly(double value)
        {
        }

        public void CleanFunction(double value)
        {
        }

        public void AllocateClient(double value)
        {
        }

        public bool ShowTemplate()
        {
            return false;
        }

        public void GenerateEditor(Dictionary<ObdeTro.GlobalEntityEnum, bool> entities)
        {
        }

        public void OpenPackage(double value)
        {
        }

        public void ChangeActivator(BeldaLor.CameraPOV pov)
        {
        }

        public double DisableVector()
        {
            return 0;
        }

        public double EnableMenu()
        {
            return 0;
        }



        public double CloseOptions()
        {
            return 0;
        }
    }
    #endregion
}

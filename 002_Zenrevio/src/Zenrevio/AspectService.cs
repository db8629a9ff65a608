/*
 * Answers remote display clients with aircraft state and with navigation, terrain, weather and
 * indicator data. The state is sent as a snapshot: keyed arrays of bools, doubles and strings,
 * plus arrays of Zentenor429.DataStruct keyed by data label, nearly all read from
 * PathTree.EditClient. DetachPciture builds the snapshot. It constructs it, optionally adds the
 * CloseDisk group and TCAS data, optionally adds the AttachTemplate group, then writes a few keys
 * every call. Because AttachTemplate runs after CloseDisk, a key written by both ends with
 * AttachTemplate's value. AddMenu caches a full snapshot in parentVersion, and getPrimaryData
 * returns the cache held by DiskSet.instance.dataSource before building a new snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using ObdeTro;
using CyvoTor;
using BeldaLor;
using RemoteData = ObdeTro.RemoteData;
using CockpitSetupItemsEnum = ObdeTro.CockpitSetupItemsEnum;

namespace ZenreVio
{
    /// <summary>
    /// WCF creates one instance of this class for every client (InstanceContextMode.Single).
    /// ConcurrencyMode.Multiple lets calls run at the same time, so every member, and the
    /// parentVersion field, can be reached from several threads at once. UseSynchronizationContext
    /// = false keeps calls off any captured synchronization context. The large
    /// MaxItemsInObjectGraph lets big snapshot graphs serialize.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single,
		 ConcurrencyMode = ConcurrencyMode.Multiple,
         MaxItemsInObjectGraph= 1000000000,	 UseSynchronizationContext = false)]
    public sealed class AspectService : IAircraftDataSource
    {
        /// <summary>
        /// The most recent snapshot built by AddMenu. getPrimaryData hands it out as the cached
        /// data when it is reached through DiskSet.instance.dataSource. It stays null until AddMenu
        /// first runs.
        /// </summary>
        RemoteData parentVersion;

        /// <summary>
        /// Builds a snapshot with both optional groups switched on, then replaces the cached one.
        /// Callers get the same object that is now stored in the field.
        /// </summary>
        internal RemoteData AddMenu()
        {
            parentVersion = DetachPciture(true, true);
            return parentVersion;
        }

        /// <summary>
        /// Adds the second optional group of values to a snapshot that DetachPciture has already
        /// created. It writes into the snapshot's own dictionaries, so the snapshot must still be
        /// the BeldaLor.RemoteData that DetachPciture built, or the casts below throw.
        /// </summary>
        private void AttachTemplate(RemoteData parentVersion)
        {
            // Every entry below is keyed by what NetworkConverter.AttachTemplate returns for its
            // number, and every value is an array, even for a single reading. Writes go through
            // the indexer, so an existing key is replaced rather than rejected. Keys 20499 and
            // 21122 are also written by CloseDisk. DetachPciture calls this method after
            // CloseDisk, so these values are the ones that remain.
            PathTree aircraft = PathTree.EditClient;

            Dictionary <string, bool[]> boolData = ((BeldaLor.RemoteData)parentVersion).boolData;
            Dictionary<string, double[]> doubleData = ((BeldaLor.RemoteData)parentVersion).doubleData;
            Dictionary<string, string[]> stringData = ((BeldaLor.RemoteData)parentVersion).stringData;

            doubleData[NetworkConverter.AttachTemplate(20914)] = aircraft.PublishConfig();
            doubleData[NetworkConverter.AttachTemplate(20919)] = aircraft.CloneAssistant();
            doubleData[NetworkConverter.AttachTemplate(20924)] = aircraft.PublishMenuItem();
            doubleData[NetworkConverter.AttachTemplate(20943)] = aircraft.pneumatic.EnableBuilder();
            doubleData[NetworkConverter.AttachTemplate(20964)] = aircraft.SavePackage();
            doubleData[NetworkConverter.AttachTemplate(20971)] = aircraft.Print();
            doubleData[NetworkConverter.AttachTemplate(20988)] = aircraft.EnablePath();
            doubleData[NetworkConverter.AttachTemplate(20993)] = aircraft.EnableBuilder();
            boolData[NetworkConverter.AttachTemplate(21000)] = new bool[] { aircraft.mip.fuelUsed.showUsed };
            doubleData[NetworkConverter.AttachTemplate(21013)] = aircraft.EnableSymbol();
            doubleData[NetworkConverter.AttachTemplate(21028)] = aircraft.SplitAddin();
            doubleData[NetworkConverter.AttachTemplate(21043)] = aircraft.GenerateNetwork();
            doubleData[NetworkConverter.AttachTemplate(21056)] = aircraft.InsertFile();
            // The three weights from ResolveMethod(0), (1) and (2) are sent as one array in that
            // index order, taking only their kg values.
            doubleData[NetworkConverter.AttachTemplate(21063)] = new double[3] { aircraft.ResolveMethod(0).kg, aircraft.ResolveMethod(1).kg, aircraft.ResolveMethod(2).kg };
            doubleData[NetworkConverter.AttachTemplate(18242)] = new double[1] { aircraft.SplitPlugin() };
            boolData[NetworkConverter.AttachTemplate(21072)] = aircraft.heating.UpdateEmulator();
            boolData[NetworkConverter.AttachTemplate(21079)] = aircraft.misc.PublishConfig();
            boolData[NetworkConverter.AttachTemplate(21086)] = aircraft.pneumatic.DetachMethod();
            boolData[NetworkConverter.AttachTemplate(21097)] = DialogSite.keywordsCount.ChangeLine();
            boolData[NetworkConverter.AttachTemplate(21122)] = aircraft.AddOptions();
            boolData[NetworkConverter.AttachTemplate(21133)] = aircraft.RemoveToolbox();
            boolData[NetworkConverter.AttachTemplate(20499)] = new bool[] { aircraft.landingGear.pseu.onGround };
            boolData[NetworkConverter.AttachTemplate(21140)] = new bool[] { aircraft.AllocateSymbol() };
            boolData[NetworkConverter.AttachTemplate(21153)] = aircraft.RemoveOutline();
            boolData[NetworkConverter.AttachTemplate(21168)] = aircraft.ToggleProcess();
            boolData[NetworkConverter.AttachTemplate(21181)] = aircraft.RemoveLine();
            boolData[NetworkConverter.AttachTemplate(21208)] = aircraft.ToggleDevice();
            boolData[NetworkConverter.AttachTemplate(21239)] = new bool[] { aircraft.navigation.fms.routes[0].active };
            boolData[NetworkConverter.AttachTemplate(21254)] = new bool[] { !double.IsNaN((double)aircraft.navigation.fms.n1[0]), !double.IsNaN((double)aircraft.navigation.fms.n1[1]) };
            doubleData[NetworkConverter.AttachTemplate(21269)] = new double[1] { aircraft.heating.TAT };
            doubleData[NetworkConverter.AttachTemplate(21276)] = new double[1] { aircraft.ExitDisk };
            doubleData[NetworkConverter.AttachTemplate(21285)] = new double[2] { aircraft.navigation.fms.n1[0], aircraft.navigation.fms.n1[1] };
            doubleData[NetworkConverter.AttachTemplate(21296)] = aircraft.OrderAssistant();
            doubleData[NetworkConverter.AttachTemplate(21313)] = aircraft.ConnectSymbol();
            doubleData[NetworkConverter.AttachTemplate(21320)] = aircraft.DisableNode();
            doubleData[NetworkConverter.AttachTemplate(21339)] = new double[2] { aircraft.CloneFile(0), aircraft.CloneFile(1) };
            stringData[NetworkConverter.AttachTemplate(21368)] = new string[1] { aircraft.navigation.fms.RemoveAssistant() };
            stringData[NetworkConverter.AttachTemplate(21373)] = SelectionStream.activePath.AttachRegistry();
            stringData[NetworkConverter.AttachTemplate(21394)] = aircraft.EICASOverlayMsgs;
            stringData[NetworkConverter.AttachTemplate(21427)] = new string[1] { aircraft.PFDCustomWarning };
        }

        #region IAircraftDataSource Members

        /// <summary>
        /// return the current TCAS data
        /// </summary>
        /// <returns></returns>
        public TCASData FormatContext()
        {
            return AssistantContext.instance.tcasData;
        }

        /// <summary>
        /// Method for retrieving cached data
        /// </summary>
        /// <returns>existing cached data or freshly built data</returns>
        public RemoteData getPrimaryData(bool main, bool engine)
        {
            //get the cached data of the data source
            RemoteData primaryVersion = DiskSet.instance.dataSource.parentVersion;
            // A cached snapshot is returned whatever main and engine request. The two flags only
            // matter when nothing is cached yet, and then they are passed straight to
            // DetachPciture.
            if (primaryVersion != null)
            {
                return primaryVersion;
            }
            return DetachPciture(main, engine);
        }

        /// <summary>
        /// build a snapshot of all data elements for remote clients
        /// </summary>
        /// <returns></returns>
        public RemoteData DetachPciture(bool parentVersion, bool propStoreLength)
        {
            // The aircraft and its FMS are read once into locals, so every value below comes from
            // the same objects for this snapshot.
            PathTree aircraft = PathTree.EditClient;
            DomainContext fms = aircraft.navigation.fms;

            // New empty dictionaries are made on each call. The snapshot built here is never
            // shared with an earlier one except through the cache that AddMenu keeps.
            Dictionary<string, bool[]> boolData = new Dictionary<string, bool[]> { };
            Dictionary<string, double[]> doubleData = new Dictionary<string, double[]> { };
            Dictionary<string, string[]> stringData = new Dictionary<string, string[]> { };
            Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]> zentenor429Data = new Dictionary<Zentenor429.DataLabelsEnum, Zentenor429.DataStruct[]>();

            // The constructor receives the three keyed dictionaries, the label dictionary and the
            // results of ReduceIcon, fms.DeployServer and BatchBuildStub. The dictionaries are
            // still empty at this point and are filled by the steps that follow.
            RemoteData primaryVersion = new RemoteData(
                aircraft.ReduceIcon(),
                doubleData, 
                boolData, 
                stringData, fms.DeployServer(), 
                BatchBuildStub(), 
                zentenor429Data);
            
            // This bool parameter shares its name with the cache field but only selects the
            // CloseDisk group, plus the TCAS data from FormatContext.
            if (parentVersion)
            {
                CloseDisk(primaryVersion);
                primaryVersion.tcasData = FormatContext();
            }

            // The second flag adds the AttachTemplate group. Because it runs after CloseDisk, it
            // wins any key the two groups share.
            if (propStoreLength)
            {
                AttachTemplate(primaryVersion);
            }

            // These keys are written on every call, whichever flags were given, so a client can
            // always rely on them.
            boolData[NetworkConverter.AttachTemplate(21462)] = new bool[1] { DiskSet.instance.shutdownActive };
            doubleData[NetworkConverter.AttachTemplate(21479)] = new double[1] { aircraft.state };
            // The two displaySource results are sent in the order CloseDisk, then BatchBuildStub.
            boolData[NetworkConverter.AttachTemplate(21490)] = new bool[2] { aircraft.misc.displaySource.CloseDisk(), aircraft.misc.displaySource.BatchBuildStub() };
            boolData[NetworkConverter.AttachTemplate(21497)] = new bool[1] { aircraft.FormatTextFile };
            // Four flags in fixed order: ComponentSettings enabled, DiskSet.instance.rd,
            // ViewEventArgs enabled, and DeviceOptions.isImplemented.
            boolData[NetworkConverter.AttachTemplate(21508)] = new bool[4] { ComponentSettings.keywordsCount.isEnabled, DiskSet.instance.rd, ViewEventArgs.keywordsCount.isEnabled, DeviceOptions.isImplemented };

            return primaryVersion;
        }

        /// <summary>
        /// copy parameters into remote data handling
        /// </summary>
        /// <param name="parentVersion"></param>
        public void CloseDisk(RemoteData parentVersion)
        {
            // Writes the first optional group into a snapshot's own dictionaries. The snapshot
            // must be a BeldaLor.RemoteData, or the casts throw InvalidCastException before
            // anything is written.
            PathTree aircraft = PathTree.EditClient;
            DomainContext fms = aircraft.navigation.fms;

            var boolData = ((BeldaLor.RemoteData)parentVersion ).boolData;
            var doubleData = ((BeldaLor.RemoteData)parentVersion).doubleData;
            var zentenor429Data = ((BeldaLor.RemoteData)parentVersion).zentenor429Data;
            var stringData = ((BeldaLor.RemoteData)parentVersion).stringData;

            // These readings are taken once and reused by several entries below. Values derived
            // from the same side or table therefore agree within one snapshot.
            var flapIndex = aircraft.TestBookmark();
            var speedTable = aircraft.IncreaseDirectory();
            var leftSide = aircraft.AttachMenu(1);
            var rightSide = aircraft.AttachMenu(2);
            var leftValues = aircraft.SelectControl(0);
            var rightValues = aircraft.SelectControl(1);
            var fmcLines = aircraft.InsertProcess();
            
            double perfFirst, perfSecond;
            aircraft.navigation.navPerformance.ProcessPage(out perfFirst, out perfSecond);
            int adirsLeft, adirsRight;
            bool adirsFlag;
            aircraft.navigation.adirs.ClearContext(out adirsLeft, out adirsRight, out adirsFlag);

            doubleData[NetworkConverter.AttachTemplate(21525)] = new double[2] { 
                adirsLeft, 
                adirsRight 
            };
            doubleData[NetworkConverter.AttachTemplate(21542)] = new double[1] { aircraft.pitch };
            doubleData[NetworkConverter.AttachTemplate(21553)] = aircraft.ViewAssistant();
            doubleData[NetworkConverter.AttachTemplate(21560)] = aircraft.navigation.adirs.EnableEditor();
            doubleData[NetworkConverter.AttachTemplate(21569)] = new double[1] { aircraft.trueTrack };
            // DetachProject is the third element of this array and of the arrays under 21590 and
            // 21607.
            doubleData[NetworkConverter.AttachTemplate(20484)] = new double[3] { 
                aircraft.GenerateFile, 
                aircraft.RegisterOptions, 
                aircraft.DetachProject };

            doubleData[NetworkConverter.AttachTemplate(21590)] = new double[3] { 
                aircraft.navigation.adirs.UpdateEmulator(0), 
                aircraft.navigation.adirs.ChangeLine(0), 
                aircraft.DetachProject };

            doubleData[NetworkConverter.AttachTemplate(21607)] = new double[3] { 
                aircraft.navigation.adirs.UpdateEmulator(1), 
                aircraft.navigation.adirs.ChangeLine(1), 
                aircraft.DetachProject };

            doubleData[NetworkConverter.AttachTemplate(21624)] = new double[1] { aircraft.EnableClient };
            doubleData[NetworkConverter.AttachTemplate(21631)] = fms.ToggleProcess();
            doubleData[NetworkConverter.AttachTemplate(21638)] = fms.DeleteSelection();
            doubleData[NetworkConverter.AttachTemplate(21645)] = fms.AllocateReference();
            doubleData[NetworkConverter.AttachTemplate(21652)] = new double[2] { aircraft.latitude, aircraft.longitude };
            doubleData[NetworkConverter.AttachTemplate(21669)] = new double[1] { aircraft.BatchBuildClient };
            doubleData[NetworkConverter.AttachTemplate(21696)] = new double[1] { ImageLayout.lastSync };
            doubleData[NetworkConverter.AttachTemplate(21727)] = new double[1] {  aircraft.SaveAssistant };
            doubleData[NetworkConverter.AttachTemplate(21736)] = new double[2] { perfFirst, perfSecond };
            boolData[NetworkConverter.AttachTemplate(21751)] = new bool[1] { aircraft.navigation.navPerformance.ViewToolbox() };
            boolData[NetworkConverter.AttachTemplate(21758)] = new bool[1] { adirsFlag };
            // The key is written only when QuoteCommand returns a value. Otherwise it is absent
            // from this snapshot.
            var nextValue=fms.QuoteCommand();
            if(nextValue.HasValue)
                doubleData[NetworkConverter.AttachTemplate(21781)] = new double[1] {  nextValue.Value};
            doubleData[NetworkConverter.AttachTemplate(21788)] = aircraft.ExtractDrive();
            doubleData[NetworkConverter.AttachTemplate(21801)] = aircraft.SelectSelection();
            doubleData[NetworkConverter.AttachTemplate(21818)] = aircraft.AddConnection();
            boolData[NetworkConverter.AttachTemplate(21818)] = aircraft.FreeIcon();
            doubleData[NetworkConverter.AttachTemplate(21827)] = new double[1] { aircraft.mip.standbyAttitudeMode.getState() };
            // Label entries are keyed by the enum directly, not through NetworkConverter. Each
            // call replaces any entry already stored under that label.
            zentenor429Data[Zentenor429.DataLabelsEnum.IRS] = aircraft.navigation.adirs.ClearStore(Zentenor429.DataLabelsEnum.IRS);
            zentenor429Data[Zentenor429.DataLabelsEnum.DADC] = aircraft.navigation.adirs.ClearStore(Zentenor429.DataLabelsEnum.DADC);
            zentenor429Data[Zentenor429.DataLabelsEnum.DADC1] = aircraft.navigation.adirs.ClearStore(Zentenor429.DataLabelsEnum.DADC1);
            zentenor429Data[Zentenor429.DataLabelsEnum.RadioAltitude] = aircraft.navigation.radioAltimeter.SearchConnection();
            zentenor429Data[Zentenor429.DataLabelsEnum.IRS1] = aircraft.navigation.adirs.ClearStore(Zentenor429.DataLabelsEnum.IRS1);
            zentenor429Data[Zentenor429.DataLabelsEnum.IRS2] = aircraft.navigation.adirs.ClearStore(Zentenor429.DataLabelsEnum.IRS2);
            zentenor429Data[Zentenor429.DataLabelsEnum.EFIS] = DeviceOptions.ClearStore(Zentenor429.DataLabelsEnum.EFIS);
            zentenor429Data[Zentenor429.DataLabelsEnum.FAC1] = aircraft.ResolveAction(0);
            zentenor429Data[Zentenor429.DataLabelsEnum.FAC2] = aircraft.ResolveAction(1);
            doubleData[NetworkConverter.AttachTemplate(21858)] = aircraft.QuoteCommand();
            doubleData[NetworkConverter.AttachTemplate(21879)] = new double[2] { fms.fdPitch, fms.fdBank };
            doubleData[NetworkConverter.AttachTemplate(21884)] = DomainContext.tuning;
            // Four values: the first two entries of airdata.DetachPciture(), called twice, then
            // the two radio altimeter getValue readings.
            doubleData[NetworkConverter.AttachTemplate(20463)] = new double[4] { aircraft.navigation.adirs.airdata.DetachPciture()[0], aircraft.navigation.adirs.airdata.DetachPciture()[1], aircraft.navigation.radioAltimeter.lrra[0].getValue, aircraft.navigation.radioAltimeter.lrra[1].getValue };
            doubleData[NetworkConverter.AttachTemplate(21897)] = aircraft.navigation.adirs.airdata.DetachPciture();
            doubleData[NetworkConverter.AttachTemplate(21912)] = new double[2] { aircraft.FreeComponent, aircraft.OpenAspect() };
            doubleData[NetworkConverter.AttachTemplate(21919)] = new double[4] { aircraft.airspeed, aircraft.ProcessAssistant, aircraft.groundSpeedKTS, aircraft.ExitDisk };
            doubleData[NetworkConverter.AttachTemplate(21930)] = aircraft.navigation.adirs.airdata.DisableDisk();
            doubleData[NetworkConverter.AttachTemplate(21945)] = new double[1] { aircraft.NavigateWindow };
            doubleData[NetworkConverter.AttachTemplate(21970)] = aircraft.ToggleSelection();
            doubleData[NetworkConverter.AttachTemplate(21977)] = aircraft.EnableNetwork();
            doubleData[NetworkConverter.AttachTemplate(21988)] = DriveList.instance.RemoveSymbol();
            boolData[NetworkConverter.AttachTemplate(21993)] = DriveList.instance.TestSymbol();
            doubleData[NetworkConverter.AttachTemplate(22012)] = new double[1] { aircraft.ProcessProcess() };
            boolData[NetworkConverter.AttachTemplate(22031)] = new bool[1] { aircraft.OrderServer() };
            // leftSide comes from AttachMenu(1) and rightSide from AttachMenu(2). Each is sent
            // as-is and also passed, with true for the left side and false for the right, into the
            // side-specific calculations below.
            boolData[NetworkConverter.AttachTemplate(22046)] = leftSide;
            boolData[NetworkConverter.AttachTemplate(22067)] = rightSide;
            boolData[NetworkConverter.AttachTemplate(22088)] = aircraft.ProcessActivity(leftSide, true);

            boolData[NetworkConverter.AttachTemplate(22109)] = aircraft.ProcessActivity(rightSide, false);
            boolData[NetworkConverter.AttachTemplate(22130)] = aircraft.RegisterTemplate();
            boolData[NetworkConverter.AttachTemplate(21122)] = aircraft.AddOptions();

            doubleData[NetworkConverter.AttachTemplate(22153)]= aircraft.ToggleResource(leftSide, leftValues, true);
            doubleData[NetworkConverter.AttachTemplate(22170)]= aircraft.ToggleResource(rightSide, rightValues, false);
            
            doubleData[NetworkConverter.AttachTemplate(22187)]= leftValues;
            doubleData[NetworkConverter.AttachTemplate(22204)]= rightValues;
            boolData[NetworkConverter.AttachTemplate(22221)] = aircraft.ConnectMemory();
            boolData[NetworkConverter.AttachTemplate(22248)] = new bool[2] { aircraft.navigation.fms.fd1FailFlag, aircraft.navigation.fms.fd2FailFlag };
            doubleData[NetworkConverter.AttachTemplate(22261)] = new double[1] { aircraft.misc.speedBrake.BuildMemory()};


            // The value is written only when the ND_OVERLAY setting is 1 and InsertToolbar returns
            // something other than 1.0f. A value of exactly 1.0 is therefore never sent.
            if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.ND_OVERLAY) == 1)
            {
                if (aircraft.InsertToolbar() != 1.0f)
                    doubleData[NetworkConverter.AttachTemplate(20417)] = new double[1] {  aircraft.InsertToolbar()};
            }
            stringData[NetworkConverter.AttachTemplate(22282)] = fmcLines;
            stringData[NetworkConverter.AttachTemplate(22293)] = aircraft.FindTreeNode(leftSide, rightSide, fmcLines);
            stringData[NetworkConverter.AttachTemplate(22324)] = aircraft.ReplaceActivity(leftSide, rightSide);
            // A null afdsStatus is replaced by a two-element array of nulls, so the key is always
            // present with two entries.
            stringData[NetworkConverter.AttachTemplate(22353)] = fms.afdsStatus ?? new string[2];
            boolData[NetworkConverter.AttachTemplate(22362)] = fms.SplitBuilder();
            boolData[NetworkConverter.AttachTemplate(22385)] = new bool[2] { fms.Aas.acquisition, fms.Aas.deviation };
            boolData[NetworkConverter.AttachTemplate(22392)] = aircraft.ExtractFile();
            boolData[NetworkConverter.AttachTemplate(22409)] = aircraft.CopyToolbox();
            boolData[NetworkConverter.AttachTemplate(22416)] = aircraft.ResolveToolbar();
            boolData[NetworkConverter.AttachTemplate(22435)] = new bool[2] { aircraft.navigation.localiserFailure.failed, aircraft.navigation.glideslopeFailure.failed };
            // The key is written only when the switch's nullable CloseDisk has a value.
            if (PathTree.EditClient.misc.spdRefSwitch.CloseDisk.HasValue)
                doubleData[NetworkConverter.AttachTemplate(22460)] = new double[1] {  aircraft.misc.spdRefSwitch.CloseDisk.Value};
            stringData[NetworkConverter.AttachTemplate(22469)] = new string[1] { aircraft.InsertGroup() };
            doubleData[NetworkConverter.AttachTemplate(22490)] = new double[1] { aircraft.OpenActivity()};
            // Each chronos entry writes a string, a bool and a double entry under one number:
            // 22517 for index 0 and 22532 for index 1.
            stringData[NetworkConverter.AttachTemplate(22517)] = aircraft.mip.chronos[0].ListAssistant();
            boolData[NetworkConverter.AttachTemplate(22517)] = aircraft.mip.chronos[0].ReduceForm();
            doubleData[NetworkConverter.AttachTemplate(22517)] = aircraft.mip.chronos[0].UnregisterToolbar();
            stringData[NetworkConverter.AttachTemplate(22532)] = aircraft.mip.chronos[1].ListAssistant();
            boolData[NetworkConverter.AttachTemplate(22532)] = aircraft.mip.chronos[1].ReduceForm();
            boolData[NetworkConverter.AttachTemplate(22547)] = new bool[1] { IOElement.lightTest };
            doubleData[NetworkConverter.AttachTemplate(22532)] = aircraft.mip.chronos[1].UnregisterToolbar();
            doubleData[NetworkConverter.AttachTemplate(22566)] = aircraft.AttachIcon();
            doubleData[NetworkConverter.AttachTemplate(22585)] = aircraft.HideFile();
            doubleData[NetworkConverter.AttachTemplate(22606)] = aircraft.BatchBuildPciture();
            doubleData[NetworkConverter.AttachTemplate(22629)] = aircraft.CopyForm(leftSide, leftValues, true);
            doubleData[NetworkConverter.AttachTemplate(22656)] = aircraft.CopyForm(rightSide, rightValues, false);
            stringData[NetworkConverter.AttachTemplate(22679)] = aircraft.ReplaceDevice(leftSide, rightSide, leftValues, rightValues);
            boolData[NetworkConverter.AttachTemplate(22702)]= new bool[1] { aircraft.gpws.terrainInhibitActive };
            boolData[NetworkConverter.AttachTemplate(22731)] = new bool[2] { aircraft.TestFunction(1), aircraft.TestFunction(2) };
            boolData[NetworkConverter.AttachTemplate(20499)] = new bool[1] { aircraft.landingGear.pseu.onGround };
            // The two content(...) results are turned into string arrays with ToArray before they
            // are stored.
            stringData[NetworkConverter.AttachTemplate(22766)] = aircraft.electrical.electricPanel.lcd.content.content(20, 2).ToArray();
            stringData[NetworkConverter.AttachTemplate(22799)] = aircraft.navigation.adirs.display.content.content(20, 1).ToArray();
            // Nine values in fixed order. Index 6 is ConnectionDictionary.pressure, not a field of
            // aircraft.
            doubleData[NetworkConverter.AttachTemplate(22830)]= new double[9] {
aircraft.electrical.apu.egt,
aircraft.pneumatic.bleedLeft.pressure,
aircraft.pneumatic.bleedRight.pressure,
aircraft.pneumatic.pressurization.pressureDif,
aircraft.pneumatic.pressurization.cabinAltitude,
aircraft.pneumatic.pressurization.cabVSIDampened,ConnectionDictionary.pressure,
                aircraft.fuel.temperature,
aircraft.pneumatic.airTempIndicator };

            // zfw being empty turns off both the computed device speeds below and the flap speed
            // list.
            Nullable<Weight> zfw = fms.ToggleStub();
            FlightPhaseEnum flightPhase = fms.flightPhase;

            // When DeviceOptions is implemented, both device labels take readings from device 0
            // and device 1 speed tapes. Otherwise they are computed from zfw, and when zfw is also
            // empty neither label is written.
            if (DeviceOptions.isImplemented)
            {
                zentenor429Data[Zentenor429.DataLabelsEnum.DEVICE_L] = new Zentenor429.DataStruct[2] { 
                    DeviceOptions.DisconnectAction(0).speedTape.UnregisterMenuItem(Zentenor429.DataLabelsEnum.DEVICE_L), 
                    DeviceOptions.DisconnectAction(1).speedTape.UnregisterMenuItem(Zentenor429.DataLabelsEnum.DEVICE_L) };

                zentenor429Data[Zentenor429.DataLabelsEnum.DEVICE_R] = new Zentenor429.DataStruct[2] { 
                    DeviceOptions.DisconnectAction(0).speedTape.UnregisterMenuItem(Zentenor429.DataLabelsEnum.DEVICE_R), 
                    DeviceOptions.DisconnectAction(1).speedTape.UnregisterMenuItem(Zentenor429.DataLabelsEnum.DEVICE_R) };
            }
            else if (zfw.HasValue)
            {
                // Above 20000 the upper value gets an offset of 20 for every 15000 above 20000.
                // For example, altitude 35000 gives 20 × (15000 / 15000) = 20, and 50000 gives 40.
                double altitudeOffset = 0;
                if (aircraft.altitude > 20000)
                    altitudeOffset = 20 * ((aircraft.altitude - 20000) / 15000);
                // Both values look up speedTable with zfw in thousands of kg; 62000 kg is passed
                // as 62. The lower one uses aircraft.HideAssistant as its last argument, and the
                // upper one uses 1.3 plus the altitude offset.
                double lowerValue = PackageDictionary.DetachMethod(speedTable, zfw.Value.kg / 1000,aircraft .HideAssistant);
                double upperValue = altitudeOffset+PackageDictionary.DetachMethod(speedTable, zfw.Value.kg / 1000,1.3);
                // Airborne gives the NO flag and on ground gives NCD. Both array slots of each
                // label carry the same value and flag.
                Zentenor429.DataFlags flags = zfw.HasValue && !aircraft.onGround ? Zentenor429.DataFlags.NO:Zentenor429.DataFlags.NCD ;
                zentenor429Data[Zentenor429.DataLabelsEnum.DEVICE_L] = new Zentenor429.DataStruct[2] {  new Zentenor429.DataStruct(lowerValue, flags), new Zentenor429.DataStruct(lowerValue, flags) };

                zentenor429Data[Zentenor429.DataLabelsEnum.DEVICE_R] = new Zentenor429.DataStruct[2] {  new Zentenor429.DataStruct(upperValue, flags), new Zentenor429.DataStruct(upperValue, flags) };
            }
            // Flap speeds are sent only with a known zfw, while airborne, below 20000, with
            // flapIndex under 7, and not when a known vref exceeds airspeed by less than 4.
            if (zfw.HasValue)
            {
                if (!aircraft.onGround)
                {
                    bool showFlapSpeeds = true;
                    if (fms.vrefSpeed.HasValue)
                    {
                        // With vref 140, an airspeed of 143 hides the flap speeds and 144 keeps
                        // them.
                        if (aircraft.airspeed < fms.vrefSpeed.Value + 4)
                        {
                            showFlapSpeeds = false;
                        }
                    }
                    if (flapIndex>= 7 || aircraft.altitude >= 20000)
                        showFlapSpeeds = false;
                    if (showFlapSpeeds)
                    {
                        // The list is flat: each pair of consecutive entries is one value and one
                        // speed, so clients read it two at a time.
                        List<double> flapSpeeds = new List<double>();
                        int[] speeds = PackageDictionary.SearchDomain(zfw.Value);
                        // Takeoff mode: first the pair for ShowTreeNode(flapIndex). If flapIndex
                        // isn't 0, the pair (0, speeds[0]) follows. If flapIndex is 1, (1,
                        // speeds[1]) follows too, so flapIndex 1 yields three pairs and flapIndex
                        // 0 yields one.
                        if (fms.flapDisplayInTakeofFMode)
                        {
                            int index = PackageDictionary.ShowTreeNode(flapIndex);
                            flapSpeeds.Add((double)PackageDictionary.logDisposed[index]);
                            flapSpeeds.Add((double)speeds[index]);
                            if (flapIndex != 0)
                            {
                                flapSpeeds.Add(0);
                                flapSpeeds.Add((double)speeds[0]);
                            }
                            if (flapIndex == 1)
                            {
                                flapSpeeds.Add(1);
                                flapSpeeds.Add((double)speeds[1]);
                            }

                        }
                        else
                        {
                            // Otherwise the list always starts with (0, speeds[0]). The pair for
                            // flapIndex follows when it differs from its ShowTreeNode index. The
                            // pair for that index follows when the index isn't 0 and its speed
                            // differs from speeds[flapIndex].
                            int index = PackageDictionary.ShowTreeNode(flapIndex);
                            flapSpeeds.Add((double)0);
                            flapSpeeds.Add((double)speeds[0]);
                            if (flapIndex != index)
                            {
                                flapSpeeds.Add((double)PackageDictionary.logDisposed[flapIndex]);
                                flapSpeeds.Add((double)speeds[flapIndex]);
                            }
                            if (index != 0 && speeds[flapIndex] != speeds[index])
                            {
                                flapSpeeds.Add((double)PackageDictionary.logDisposed[index]);
                                flapSpeeds.Add((double)speeds[index]);
                            }

                        }

                        doubleData[NetworkConverter.AttachTemplate(22849)] = flapSpeeds.ToArray ();
                    }
                }
            }
            // Exactly one of the two keys is written: 22868 with fms.vSpeeds[0] and [1] on ground,
            // or 22883 with the two aircraft values in the air.
            if (aircraft.onGround)
            {
                doubleData[NetworkConverter.AttachTemplate(22868)] = new double[2] { 
                    fms.vSpeeds[0], fms.vSpeeds[1] };
            }
            else
            {
                doubleData[NetworkConverter.AttachTemplate(22883)] = new double[2] { 
                    aircraft.ProcessDatabase, aircraft.EditMenuItem };
            }
            // This applies only while flap retraction is off and the phase isn't CLIMB. vSpeeds[2]
            // is sent, and the AIRPORT_V2 setting adds 80 for 1, 100 for any other non-zero value,
            // and nothing for 0.
            if (!fms.flapRetraction && flightPhase != FlightPhaseEnum.CLIMB)
            {
                int v2Setting = OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.AIRPORT_V2);
                doubleData[NetworkConverter.AttachTemplate(22892)] = new double[1] { fms.vSpeeds[2] };
                if (v2Setting != 0)
                    doubleData[NetworkConverter.AttachTemplate(22897)] = new double[1] { v2Setting == 1 ? 80 : 100 };
            }
            doubleData[NetworkConverter.AttachTemplate(22928)] = new double[2] { aircraft.NavigateBuilder(), aircraft.BatchBuildPackage() };
            double builderValue;
            bool builderFlag;
            // Both entries under 22945 are written only when DisableBuilder returns true, using
            // its two out values.
            if (fms.DisableBuilder(out builderValue, out builderFlag))
            {
                doubleData[NetworkConverter.AttachTemplate(22945)] = new double[1] {builderValue };
                boolData[NetworkConverter.AttachTemplate(22945)] = new bool[1] { builderFlag };
            }
            // In plan mode, with no legs, both centre points are the position from
            // fms.RemoveOutline. Otherwise each routePlanCenter index is capped at the last leg,
            // and that leg's latitude and longitude are sent.
            if (fms.planMode)
            {
                int legCount = fms.routes[0].ProcessDirectory.Count;
                double[] planCenter;
                if (legCount == 0)
                {
                    planCenter = new double[4] { fms.RemoveOutline()[0], fms.RemoveOutline()[1], fms.RemoveOutline()[0], fms.RemoveOutline()[1] };
                }
                else
                {
                    // With 5 legs and routePlanCenter {3, 9}, the indices become {3, 4}.
                    int[] centerIndex = new int[] {
                        fms.routePlanCenter[0] >= legCount ? legCount - 1 : fms.routePlanCenter[0],
                        fms.routePlanCenter[1] >= legCount ? legCount - 1 : fms.routePlanCenter[1]
                    };
                    planCenter = new double[4] { 
                        fms.routes[0].ProcessDirectory[centerIndex[0]]._calc_Lat, 
                        fms.routes[0].ProcessDirectory[centerIndex[0]]._calc_Lon, 
                        fms.routes[0].ProcessDirectory[centerIndex[1]]._calc_Lat, 
                        fms.routes[0].ProcessDirectory[centerIndex[1]]._calc_Lon
                    };
                }
                doubleData[NetworkConverter.AttachTemplate(22960)] = planCenter;
            }

            // vref speed and flap are sent together only when both are known and the aircraft is
            // airborne.
            if (fms.vrefSpeed.HasValue)
            {
                if (fms.vrefFlap.HasValue)
                {
                    if (!aircraft.onGround)
                    {
                        doubleData[NetworkConverter.AttachTemplate(22969)] = new double[2] { fms.vrefSpeed.Value, fms.vrefFlap.Value };
                    }
                }
            }
            // Written last in this group, after every conditional entry above.
            doubleData[NetworkConverter.AttachTemplate(22978)] = aircraft.DisposeResource();
        }

        /// <summary>
        /// Its result is passed to the snapshot constructor in DetachPciture.
        /// </summary>
        public EFIS[] BatchBuildStub()
        {
            return PathTree.EditClient.navigation.fms.CleanAction();
        }

        /// <summary>
        /// return map items of the requested kind, at most 1000 from the given offset
        /// </summary>
        /// <returns></returns>
        public MapItem[] getMapData(MapDataEnum type, int offset)
        {
            // Each branch builds a lazy query. The databases are read only when ToArray runs at
            // the end.
            IEnumerable<MapItem> items;
            switch (type)
            {
                case MapDataEnum.Airports:
                    // Airports with longestRunway 0 or above 1700 are kept; a runway of exactly
                    // 1700 is dropped.
                    items = from A in CyvoTor.Airport.getAll()
                            where A.longestRunway == 0 || A.longestRunway > 1700
                            select new MapItem(MapItem.MapItemType.Airport, A.icao, A.lat, A.lon);
                    break;
                case MapDataEnum.VOR:
                    items = from V in CyvoTor.DataBase.instance.getNavaids()
                            where V.mapItemType != MapItem.MapItemType.None
                            select new MapItem(V.mapItemType, V.ident, V.lat, V.lon);
                    break;
                // NDB uses the same navaid source as VOR but also requires highOnly.
                case MapDataEnum.NDB:
                    items = from n in CyvoTor.DataBase.instance.getNavaids()
                            where n.highOnly && n.mapItemType != MapItem.MapItemType.None
                            select new MapItem(n.mapItemType, n.ident, n.lat, n.lon);
                    break;
                case MapDataEnum.Fixes:
                    items = from f in CyvoTor.DataBase.instance.getWaypoints()
                            select new MapItem(MapItem.MapItemType.FIX, f.name, f.lat, f.lon);
                    break;
                default:
                    // Unknown types return null rather than an empty array.
                    return null;
            }

            // Pages of up to 1000 items. With 3200 items, offset 2500 returns items 2500–3199 (700
            // items), and an offset past the end returns an empty array.
            return items.Skip(offset).Take(1000).ToArray();
        }

        public RouteData getRouteData()
        {
            DomainContext _fms = PathTree.EditClient.navigation.fms;

            // Only the first route is used. Its two runway references are looked up when non-null,
            // so runways has zero to two entries.
            RouteData rd = new RouteData();
            List<MapRunway> runways = new List<MapRunway>();
            OptionsCollection route = _fms.routes[0];
            if (route.OrderMenuItem != null)
                runways.Add(CyvoTor.DataBase.instance.getRunway(route.OrderMenuItem));
            if (route.FormatXmlFile != null)
                runways.Add(CyvoTor.DataBase.instance.getRunway(route.FormatXmlFile));
            rd.runways = runways.ToArray();
            // A missing active or modified route falls back to MenuTree.parentVersion instead of
            // staying null.
            rd.actRoute = route.ToggleProject == null ? MenuTree.parentVersion : route.ToggleProject.messageHandle;
            rd.modRoute = route.SortDeployment == null ? MenuTree.parentVersion : route.SortDeployment.messageHandle;
            rd.interceptRoute = route.interceptData;
            rd.activeLeg = _fms.SplitPage();
            rd.cduFixData = _fms.EditMenuItem();
            // The intercept course is set only when showNDInterceptCourse has a value, modRoute is
            // non-null and namesInitialized has at least two entries. The second entry's latitude
            // and longitude convert the course from magnetic to true, giving [course, lat, lon].
            if (_fms.showNDInterceptCourse.HasValue && rd.modRoute != null)
            {
                var ld = route.SortDeployment.namesInitialized;
                if (ld.Count > 1)
                {
                    double lat = ld[1]._calc_Lat;
                    double lon = ld[1]._calc_Lon;
                    rd.modInterceptCourse = new double[3] {
                        MagDec.instance.magneticToTrue ( _fms.showNDInterceptCourse.Value , lat, lon ),
                        lat,lon
                    };
                }
            }

            return rd;
        }

        /// <summary>
        /// hash is set from the same OptionsOptions.DetachPciture instance whose settings
        /// dictionary is returned.
        /// </summary>
        public Dictionary<CockpitSetupItemsEnum, int> getConfig(out int hash)
        {
            hash = OptionsOptions.DetachPciture.BatchBuildStub();
            return OptionsOptions.DetachPciture.NavigateConnection();
        }
        #endregion

        /// <summary>
        /// Returns true only when the client's protocol equals ProtocolData.displayVersion exactly.
        /// </summary>
        public bool subscribe(int protocol)
        {
            return protocol == ProtocolData.displayVersion;
        }

        /// <summary>
        /// Finds the one airport closest to the FMS position and returns (400 + its alt) × 0.3048,
        /// rounded to an int. With no airport found it returns 0.
        /// </summary>
        private int FindSelection()
        {
            double[] position = PathTree.EditClient.navigation.fms.RemoveOutline ();
            List<CyvoTor.Airport> list = CyvoTor.Airport.closest(position[0],position[1], 1);
            int value = 0;
            // alt 100 gives 500 × 0.3048 = 152.4, which rounds to 152.
            if (list.Count > 0)
                value = (int)Math.Round((400 + list[0].alt) * 0.3048);
            return value;
        }

        /// <summary>
        /// The terrain request gets the FindSelection value, recomputed from the current position
        /// on each call.
        /// </summary>
        public DemData getDem(double lat, double lon, int nm, int factor)
        {
            return CyvoTor.DEM.instance.getDemData(lat, lon, nm, factor, FindSelection());
        }

        /// <summary>
        /// Uses the aircraft's current trueTrack and the same FindSelection value as getDem.
        /// </summary>
        public VerticalProfile getVerticalProfile(double lat, double lon, int nm)
        {
            return CyvoTor.DEM.instance.getVerticalProfile(lat, lon, nm,
                PathTree.EditClient.trueTrack, FindSelection());
        }

        public CloudReport getWeather()
        {
            return PathTree.EditClient.DetachIcon();
        }

        /// <summary>
        /// Only indicators that have a label text are returned.
        /// </summary>
        public IndicatorDescriptor[] getIndicatorDescriptors()
        {
            // The elements are listed once and then filtered to indicators. Each is passed through
            // ImageManager.DisableDisk before the label check and the descriptor mapping.
            List<IOElement> ioe = IOElement.getIOElements().ToList();
            return ioe.Where(i => i.isIndicator()).Select(i=>ImageManager.DisableDisk(i)).Where(
                i => (i.label != null)).Select(i => new IndicatorDescriptor()
                {
                    name = i.getName(),
                    id = (GlobalEntityEnum)i.globalEntity.GetId(),
                    color = i.color,
                    domain = i.domain.ToString(),
                    label = i.label
                }).ToArray();
        }

    }


}

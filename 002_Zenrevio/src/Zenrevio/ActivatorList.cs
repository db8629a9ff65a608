/*
 * Runs the single service object that panel clients connect to through a callback contract. Each
 * client calls subscribe, which stores its callback channel and remote address in a shared list
 * and pushes the current aircraft state to it at once. Outgoing updates are wrapped as delegates
 * and run on every listed client by RunActionForAll. Incoming calls either write values into the
 * aircraft model reached through PathTree.EditClient or forward them to other components. Text
 * lines sent before any client has subscribed are held and handed to the next subscriber, and
 * ProcessActions keeps throughput and call-time figures.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using BeldaLor;
using System.Timers;
using System.Windows.Forms;
using System.Threading;
using Newtonsoft.Json;
using CyvoTor;
using GalveVio;
using System.Net.Http;
using System.Diagnostics;
using LogicNP.CryptoLicensing;
    
namespace ZenreVio {
    /// <summary>
    /// InstanceContextMode.Single makes WCF route every client's calls to one object, so the fields
    /// below are shared across service threads. AddressFilterMode.Any accepts messages whatever
    /// their To address.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any)]
    internal sealed class ActivatorList : ObdeTro.IMCP, PaneEditor {
        
        /// <summary>
        /// Created on first read of QuoteImage and reused after that.
        /// </summary>
        private static ActivatorList instance = null;

        /// <summary>
        /// Holds lines from ReduceNetwork while no client is listed; subscribe sends them to the
        /// next client and clears the list, all under a lock on this list.
        /// </summary>
        private List<string> nodes = new List<string>();

        /// <summary>
        /// Because this is a struct, Remove matches an entry by comparing its fields: callback,
        /// address and protocol.
        /// </summary>
        public struct Client {
            public ObdeTro.IMCPCallback client;
            public string address;
            public int protocol;
            public Client(ObdeTro.IMCPCallback client, string address, int protocol) {
                this.client = client;
                this.address = address;
                this.protocol = protocol;
            }
        }

        /// <summary>
        /// Every add, remove and snapshot takes a lock on this collection.
        /// </summary>
        private ObservableCollection<Client> allClients = new ObservableCollection<Client>();

        /// <summary>
        /// Drained by ProcessActions, with actionsAvailable used to wait up to 300 ms while the
        /// queue is empty.
        /// </summary>
        private Queue<ClientAction> actionQueue = new Queue<ClientAction>();
        private AutoResetEvent actionsAvailable = new AutoResetEvent(false);

        /// <summary>
        /// Set to the current time on every pass of the ProcessActions loop.
        /// </summary>
        public DateTime filterID;

        /// <summary>
        /// Start of the current rate window. MinValue makes the first loop pass close a window at
        /// once, so that first window yields a rate of about zero.
        /// </summary>
        public DateTime lastPropStore = DateTime.MinValue;

        /// <summary>
        /// Counts actions started since the last rate window closed. DoNextAction increments it and
        /// ProcessActions resets it.
        /// </summary>
        private int actions = 0;

        /// <summary>
        /// Moving average of the time in milliseconds that one dequeued action takes across all
        /// clients.
        /// </summary>
        public int averageResponse {
            get;
            private set;
        }

        /// <summary>
        /// Smoothed actions-per-second figure worked out in ProcessActions.
        /// </summary>
        public int uri;

        /// <summary>
        /// Hooks HidePane to the options event, so each time that event fires the current
        /// configuration is sent to every client.
        /// </summary>
        private ActivatorList() {
            OptionsOptions.DetachPciture.propStoreLength += new OptionsOptions.ActionResolver(HidePane);
        }

        /// <summary>
        /// Number of actions still waiting in the queue.
        /// </summary>
        public int ReduceIcon {
            get {
                return this.actionQueue.Count;
            }
        }

        public static ActivatorList QuoteImage {
            get {
                if (instance == null)
                    instance = new ActivatorList();
                return instance;
            }
        }
       
        /// <summary>
        /// Runs the action at once on the calling thread, not through the queue, and counts it
        /// toward the rate window.
        /// </summary>
        private void DoNextAction(ClientAction ca) {
            actions++;
            RunActionForAll(ca);
        }

        private void RunActionForAll(ClientAction ca) {

            // Walks a copy of the list taken under the lock, so that changes to the list do not
            // affect the clients that are still to be visited. A client whose callback throws is
            // dropped for good, and the remaining clients still get the action.
            Client[] snapshot;
            lock (this.allClients) {
                snapshot = this.allClients.ToArray();
            }
            for (int i = snapshot.Length - 1; i >= 0; i--) {
                try {
                    ca(snapshot[i].client);
                } catch {
                    lock (this.allClients) {
                        this.allClients.Remove(snapshot[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Loops until DiskSet.closing is set. It closes a rate window about once a second, stamps
        /// filterID, and takes at most one queued action per pass.
        /// </summary>
        private void ProcessActions() {
            while (!DiskSet.closing) {
                // Example: if uri is 10 and 30 actions ran in a 1.5 s window, capacity is 20 and
                // uri becomes (int)(5 + 10) = 15.
                if (DateTime.Now.Subtract(lastPropStore).TotalSeconds >= 1.0) {
                    double capacity = actions / DateTime.Now.Subtract(lastPropStore).TotalSeconds;
                    lastPropStore = DateTime.Now;
                    actions = 0;
                    uri = (int)(0.5 * uri + 0.5 * capacity);
                }
                filterID = DateTime.Now;
                // The count is read without the lock, so the second check runs again after the
                // wait in case an action arrived in the meantime.
                if (this.actionQueue.Count == 0) {
                    actionsAvailable.WaitOne(300);
                }
                if (this.actionQueue.Count != 0) {
                    ClientAction ca;
                    lock (this.actionQueue) {
                        ca = this.actionQueue.Dequeue();
                    }
                    Stopwatch actionStopwatch = Stopwatch.StartNew();
                    RunActionForAll(ca);
                    actionStopwatch.Stop();
                    // Weights the new sample by 0.1. For example, an average of 100 and a call of
                    // 200 ms give 110.
                    averageResponse = (int)(averageResponse * 0.9 + 0.1 * (int)actionStopwatch.ElapsedMilliseconds);
                }
            }
        }

        /// <summary>
        /// Actions that take no arguments build their delegate once and keep it in a cache field,
        /// so later calls reuse it.
        /// </summary>
        public void ResolveAction() {
            ClientAction ca = cache;
            if (ca == null)
                ca = cache = new ClientAction((b) => b.shutdown());
            DoNextAction(ca);           
        }
        delegate void ClientAction(ObdeTro.IMCPCallback client);
        /// <summary>
        /// Each of these lambdas captures its arguments, so a new delegate is built for every call.
        /// </summary>
        public void BuildSelection(double? pitch, double? roll) {
            DoNextAction(b => b.sendYokeInput(pitch, roll));
        }
        public void EnableNetwork(float[] act, float[] sec, int? dframes, double gframes) {
            DoNextAction(b => b.setMCPLimits(act, sec, dframes, gframes));
        }
        public void ConnectImage(double pitch, double roll) {
            DoNextAction(b => b.setMapShift(pitch, roll));
        }
        public void ResolveToolbar(int alt) {
            DoNextAction(b => b.setGASpeed(alt));
        }
        public void DetachIcon(ObdeTro.VNAVOP alt) {
            DoNextAction(b => b.pushVNAVOP(alt));
        }
        public void PrintCondition(ObdeTro.IANData alt) {
            DoNextAction(b => b.pushIAN(alt));
        }
        /// <summary>
        /// Sends the dictionary returned by NavigateConnection, read at the time the event fires.
        /// </summary>
        private void HidePane() {
            pushConfiguration(OptionsOptions.DetachPciture.NavigateConnection());
        }
        private void pushConfiguration(Dictionary<ObdeTro.CockpitSetupItemsEnum, int> config) {   
            DoNextAction(b => b.pushConfig(config));
        }
        public void RebuildBuilder(int elevatorTrim) {
            DoNextAction(b => b.setRudderTrim(elevatorTrim));
        }
        public void InsertGroup(int elevatorTrim) {
            DoNextAction(b => b.setAileronTrim(elevatorTrim));
        }
        public void DisableNode(int elevatorTrim) {
            DoNextAction(b => b.setElevatorTrim(elevatorTrim));
        }
        public void OpenActivity(double alt) {
            DoNextAction(b => b.setAileronTrimValue(alt));
        }
        public void NavigateBuilder(double rudderTrim) {
            DoNextAction(b => b.setRudderTrimValue(rudderTrim));
        }
        /// <summary>
        /// Reads the EFIS switch state now and captures that value, so every client gets the same
        /// number.
        /// </summary>
        public void BatchBuildPackage() {
            int sw = PathTree.EditClient.navigation.fms.efisSwitch.getState();
            DoNextAction(b => b.pushEFISLink(sw));
        }
        public void DisposeStream() {
            ClientAction ca = cache2;
            if (ca == null)
                ca = cache2 = new ClientAction((b) => b.disengageLNAV());
            DoNextAction(ca);
        }
        public void Format() {
            ClientAction ca = cache3;
            if (ca == null)
                ca = cache3 = new ClientAction((b) => b.disengageVNAV());
            DoNextAction(ca);
        }
        public void EditEditor(bool left, bool right) {
            DoNextAction(b => b.setCMDAvailable(left, right));
        }
        public void ProcessProcess(bool bConnect) {
            DoNextAction(b => b.setATAvailable(bConnect));
        }
        public void ExtractDrive(bool left, bool right) {
            DoNextAction(b => b.setFDAvailable(left, right));
        }
        public void SelectSelection(ObdeTro.LNAVLeg[] lnavLegs, bool sendLegsChanged) {
            DoNextAction(b => b.updateLNAVLeg(lnavLegs, sendLegsChanged));
        }
        public void AddConnection() {
            ClientAction ca = cache4;
            if (ca == null)
                ca = cache4 = new ClientAction((b) => b.apDisconnect());
            DoNextAction(ca);           
        }
        public void FreeIcon() {
            ClientAction ca = cache5;
            if (ca == null)
                ca = cache5 = new ClientAction((b) => b.enterClimbPhase());
            DoNextAction(ca);    
        }
        public void JoinQueue(bool left, bool right, bool upr) {
            DoNextAction(b => b.setBacklight(left, right, upr));
        }
        internal void DisablePane(bool pState) {
            DoNextAction(b => b.setControlLoadingPower(pState));
        }
        internal void NavigateAssistant() {
            ClientAction ca = cache6;
            if (ca == null)
                ca = cache6 = new ClientAction((b) => b.controlLoadingReset());
            DoNextAction(ca);
        }
        internal void LoadPath() {
            ClientAction ca = cache7;
            if (ca == null)
                ca = cache7 = new ClientAction((b) => b.triggerRTO());
            DoNextAction(ca);
        }
        /// <summary>
        /// The client count is read without the lock. With no clients, the line is kept in nodes
        /// for the next subscriber rather than sent.
        /// </summary>
        public void ReduceNetwork(string val) {
            if (allClients.Count == 0) {
                lock (nodes) {
                    nodes.Add(val);
                }
                return;
            }
            DoNextAction(b => b.mipPassThrough(new[] { val }));
        }
        public void setFD(double pitch, double bank) {
            PathTree.EditClient.navigation.fms.fdPitch = pitch;
            PathTree.EditClient.navigation.fms.fdBank = bank;        
        }

        /// <summary>
        /// Returns 2 when the license has Feature2, otherwise 1 while DiskSet.minutes is below 30,
        /// otherwise 0.
        /// </summary>
        public byte guard() {      
            if (DiskSet.instance.hasFeature(LicenseFeatures.Feature2))
                return (byte)2;
            if (DiskSet.minutes < 30)
                return (byte)1;
            return (byte)0;
        }
        /// <summary>
        /// Registers the calling client and sends it the current state. It returns true only when
        /// the client's protocol equals ObdeTro.ProtocolData.mcpVersion, and false on a mismatch or
        /// on any exception.
        /// </summary>
        public bool subscribe(int protocol, out BeldaLor.SimulatorEnum simulator) {
            // Assigned before the try block, so the out value is set even when the method returns
            // false.
            simulator = DiskSet.instance.configuration.nodeAvailable;
            try {
                PathTree pd = PathTree.EditClient;
                ActionSet nav = pd.navigation;
                // The address and callback channel come from the WCF operation context of this
                // incoming call.
                string ipaddr = ((RemoteEndpointMessageProperty)(OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name])).Address;
                ObdeTro.IMCPCallback sender = OperationContext.Current.GetCallbackChannel<ObdeTro.IMCPCallback>();
                // The client is listed before the state pushes below, so it also receives the
                // broadcast from BatchBuildPackage. If a later push throws, the entry stays in the
                // list and the method returns false.
                lock (allClients) {
                    allClients.Add(new Client(sender, ipaddr, protocol));
                }
                //update current aircraft state to new client
                sender.setMCPLimits(nav.fms.n1, nav.fms.speedLimits, nav.fms.v2, pd.ConnectCommand());
                nav.fms.RegisterLine();
                sender.setBacklight(pd.electrical.backlightPower, IOElement.lightTest, pd.electrical.mcpPower);
                // Sends the EFIS link to every client, including the one just added.
                BatchBuildPackage();
                sender.setDefaultBaro(OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.Settings_USE_HPA) == 1);
                sender.pushConfig(OptionsOptions.DetachPciture.NavigateConnection());
                sender.setControlLoadingPower(PathTree.EditClient.ConnectEmulator);
                sender.setATAvailable((!PathTree.EditClient.navigation.atFailed && PathTree.EditClient.navigation.fms.viewPerfInit.SortDeployment) || !double.IsNaN(PathTree.EditClient.navigation.fms.oat));
                sender.setFDAvailable(!PathTree.EditClient.navigation.fd1Failed, !PathTree.EditClient.navigation.fd2Failed);
                lock (nodes) {
                    if (nodes.Count > 0) {
                        // Delivers all lines buffered by ReduceNetwork in one call, then empties
                        // the buffer so the same lines go to no later client.
                        sender.mipPassThrough(nodes.ToArray());
                        nodes.Clear();
                    }
                }
                IOElement.refreshAllHardware();                
                return protocol == ObdeTro.ProtocolData.mcpVersion;
            } catch {                
            }
            return false;
        }

        /// <summary>
        /// boolData must hold at least 11 entries, because items 9 and 10 are passed on to
        /// FormatProject.
        /// </summary>
        public void setFlightModes(ObdeTro.NavModeEnum[] modes, string[] afdsStatus, bool[] boolData, int navSource) {
            DomainContext c = PathTree.EditClient.navigation.fms;
            c.flightModes = modes;
            c.afdsStatus = afdsStatus;
            c.flightModeBool = boolData;
            c.navSource = navSource;
            PathTree.EditClient.FormatProject(boolData[9], boolData[10]);
        }
        public void setEfis(ObdeTro.EFIS[] efis) {
            PathTree.EditClient.navigation.fms.ReplaceSolution(efis);
        }
        public ObdeTro.LNAVLeg[] LNAVLegComplete() {
            return (PathTree.EditClient.navigation.fms.ListPartition());
        }
        /// <summary>
        /// When DisableActivity is null, the lines are dropped.
        /// </summary>
        public void mipPassThrough(string[] lines) {
            if (XmlFileService.DisableActivity != null) {
                foreach (string line in lines) {
                    XmlFileService.DisableActivity.ListOutline(line);
                }
            }
        }
        public void setParkingBrake(bool state) {
            PathTree.EditClient.misc.parkingBrake.EditEditor(state);
        }
        public void setFlap(int flap) {
            PathTree.EditClient.hydraulics.flaps.TestStream(flap, NetworkConverter.AttachTemplate(79969));
        }

        public void setSpoiler(float spoiler, bool arm) {
            PathTree.EditClient.misc.speedBrake.CloseWindow(spoiler);
            PathTree.EditClient.BuildProcess(spoiler, arm);
        }

        public void pushMinReset(int efis) {
            PathTree.EditClient.navigation.fms.minimums.ResolveToolbar(efis);
        }
        public bool requestLNAV(out bool holdForIntercept) {
            return(PathTree.EditClient.navigation.fms.setIntercept(out holdForIntercept, true, true));
        }
        /// <summary>
        /// Stores each MCP value on the FMS object, then passes the same values to CheckActivator.
        /// </summary>
        public void setMCPData(int heading, int speed, int alt, int vs, int bankLimit, int course1, int course2, bool iasWarningA, bool iasWarningB) {
            DomainContext c = PathTree.EditClient.navigation.fms;
            c.mcpHeading = heading;
            c.mcpSpeed = speed;
            c.mcpAlt = alt;
            c.mcpVS = vs;
            c.mcpBankLimit = bankLimit;
            c.course1 = course1;
            c.course2 = course2;
            c.iasFlashingA = iasWarningA;
            c.iasFlashingB = iasWarningB;
            ActionToken.LoadMethod.CheckActivator(heading, speed, alt, vs, bankLimit, course1, course2);
            
        }
        /// <summary>
        /// Applies only to the first entry of the routes collection.
        /// </summary>
        public void altIntervention(int alt) {
            PathTree.EditClient.navigation.fms.routes[0].GenerateAssistant(alt);
        }
        public void setGlideAngle(float angle) {
            IconAttribute.parentVersion = angle;
        }

        public void atDisconnectAck() {
            PathTree.EditClient.mip.BuildToolbar();
        }
        public void atDisconnect() {
            PathTree.EditClient.mip.ClearActivator();
        }

        public bool controlLoadingAvailable() {
            return ConfigStream.keywordsCount.isEnabled;
        }
        public void pushCLState(Dictionary<string,object> pitchState, Dictionary<string, object> rollState, Dictionary<string, object> rudderState) {
            ConfigStream.keywordsCount.ResolveMethod(pitchState, rollState, rudderState);
        }

        public void pushCLAxes(double elevatorTrim, double elevator, double aileronTrim, double aileron) {
            ConfigStream.keywordsCount.ClearActivator(elevatorTrim, elevator, aileronTrim, aileron);
        }

        public void togaPressed() {
            PathTree.EditClient.navigation.fms.CheckDisk();
        }

        public void pushMCPDisplayInhibit(bool[] inhibit) {
            PathTree.EditClient.navigation.fms.displayInhibit = inhibit;
        }

        /// <summary>
        /// The query is lazy, so it runs over the client list each time it is enumerated and takes
        /// no lock.
        /// </summary>
        public IEnumerable<ConfigCollection> ViewResource() {
            return allClients.Cast<Client>().Select((c) => { return new ConfigCollection(BeldaLor.PackageEnum.Zenrevio, c.address); });
        }

        /// <summary>
        /// Finds the ILS tuned on NAV1 (nav 0) or NAV2 (any other value). It looks at runways of
        /// the airports returned by Airport.closest for the current position, keeps those whose ILS
        /// frequency string matches the radio's active string, and orders them by distance.
        /// </summary>
        public void getILSData(int nav, out double lat, out double lon, out double trueCourse) {
            double[] loc = PathTree.EditClient.navigation.fms.RemoveOutline();
            BeldaLor.RadioIDEnum crsRadio = nav == 0 ? RadioIDEnum.NAV1 : RadioIDEnum.NAV2;
            string arptIdent = PathTree.EditClient.currentId[crsRadio].activeString;
            var arptRunways = CyvoTor.Airport.closest(loc[0], loc[1], 2).SelectMany(p => p.getRunways()).Where(r => r.ils != null && (r.ils.freqString == arptIdent)).OrderBy(r => BeldaLor.util.distance(loc[0], loc[1], r.lat, r.lon));
            CyvoTor.Airport.Runway[] rwys = arptRunways.ToArray();
            // With several matches, only runways whose ILS ident equals the radio's ident are
            // kept. This can leave none, which sends control to the fallback below.
            if (rwys.Count() > 1) { //if we have more than one matching track (i.e. RNAV/CAT/II approaches and ILS Z)
                string vorIdent = PathTree.EditClient.RemoveStream(crsRadio);
                var filteredVOR = rwys.Where(r => r.ils.ident == vorIdent);
                rwys = filteredVOR.ToArray();
            }
            // Uses the nearest remaining runway's ILS position and its true course.
            if (rwys.Length >= 1) {
                lat = rwys[0].ils.lat;
                lon = rwys[0].ils.lon;
                trueCourse = rwys[0].ils.getCourseTrue(lat, lon);
            }
            else {
                // Without a matching runway, takes the position from items 6 and 7 of the radio
                // data and converts item 8 from magnetic to true at that position.
                double[] data = PathTree.EditClient.SelectControl(nav);
                lat = data[6];
                lon = data[7];
                trueCourse = CyvoTor.MagDec.instance.magneticToTrue(data[8], lat, lon);
            }
        }
        
        /// <summary>
        /// Delegates built lazily by the methods that take no arguments. Each field holds one fixed
        /// action, such as cache for shutdown and cache7 for triggerRTO.
        /// </summary>
        private ClientAction cache, cache2, cache3, cache4, cache5, cache6, cache7;
    }
}

/*
 * Keeps the last integer value of each panel entity, taken from switches, indicators, analog
 * elements, gates, gauges and radios, and relays changes to remote panel clients over duplex WCF
 * callbacks, with one service object shared by every session. Element change handlers call
 * SetState, which stores the value in states and queues a panelUpdate only while a client is
 * connected. A background thread started by the constructor drains that queue into BuildDomain,
 * polls master power and the pressurization controller, and sends current values for ids a client
 * has just asked for through subscribeForUpdates. Separately, updateState and consumeUpdate keep a
 * per-entity FIFO of requested values with their source, and setLightTest keeps a set of entities
 * under light test. BuildDomain, NavigateContext and ResolveAction drop clients whose callback
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using BeldaLor;
using System.ServiceModel;
using System.Threading;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any, MaxItemsInObjectGraph = 1000000000)]
    internal sealed partial class SolutionList : IPanels, PaneEditor
    {
        /// <summary>
        /// Holds one requested value and the source string that consumeUpdate hands back through
        /// its driver out parameter.
        /// </summary>
        private struct PendingUpdate
        {
            public int value;
            public string source;
        }

        /// <summary>
        /// Per-client record: the duplex callback, the remote address, an entity filter and a list
        /// of ids still waiting for their first push. A null keywordsMap means BuildDomain sends
        /// the client every entity update.
        /// </summary>
        internal sealed class GroupSerializer
        {
            public IPanelCallback parentVersion;
            /// <summary>
            /// Holds the remote endpoint address captured in subscribe; ViewResource reports it.
            /// </summary>
            public string propStoreLength;
            public List<GlobalEntityId> keywordsMap;
            /// <summary>
            /// Ids queued by subscribeForUpdates; UpdateLoop pushes their stored values and clears
            /// the list under a lock on the list itself.
            /// </summary>
            public List<GlobalEntityId> dataAvailable;

            public GroupSerializer(IPanelCallback callback, string address)
            {
                this.parentVersion = callback;
                this.propStoreLength = address;
                // Starts from whatever DiskStack.parentVersion holds; if that is null the client
                // gets every update until its first subscribeForUpdates call.
                keywordsMap = DiskStack.parentVersion;
            }
        }

        private static SolutionList instance;
        private System.Threading.Thread workerThread;
        /// <summary>
        /// Per-entity FIFO filled by updateState and emptied one entry at a time by consumeUpdate;
        /// the dictionary itself serves as the lock.
        /// </summary>
        private Dictionary<GlobalEntityId, Queue<PendingUpdate>> pendingUpdates = new Dictionary<GlobalEntityId, Queue<PendingUpdate>>();
        private List<GlobalEntityId> lightTests = new List<GlobalEntityId>();
        private ObservableCollection<GroupSerializer> clients = new ObservableCollection<GroupSerializer>();
        /// <summary>
        /// Last known value per entity, read by getInitialState and UpdateLoop; every write goes
        /// through SetState under a lock on this dictionary.
        /// </summary>
        private Dictionary<GlobalEntityId, int> states = new Dictionary<GlobalEntityId, int>();
        private Queue<panelUpdate> updateQueue = new Queue<panelUpdate>();
        /// <summary>
        /// Auto-reset, so several Set calls before the worker waits collapse into one wake-up;
        /// nothing is lost because the worker drains the whole queue each pass.
        /// </summary>
        private AutoResetEvent updateSignal = new AutoResetEvent(false);

        /// <summary>
        /// Seeds states with notify false, so nothing is queued during construction, and hooks each
        /// element's change event to a handler that calls SetState with notify true. The worker
        /// thread starts last, so its first pass already sees every seeded value.
        /// </summary>
        public SolutionList()
        {
            // One context is shared by all handlers, giving them the owner to call back and, for
            // the ADIRS display, the navigation object.
            HandlerContext context = new HandlerContext();
            context.owner = this;
            IOElement.panels = this;
            if (ProtocolData.clientLogging)
            {
                DiskSet.instance.CheckComponent(this);
            }
            // Each query keeps elements of one type that have a global entity, then passes them
            // through the matching DisableDisk to get the typed element the handler needs.
            foreach (Switch switchElement in IOElement.getIOElements().Where(this.IsSwitch).Where(this.GenerateStream).Select(ViewService.DisableDisk))
            {
                SwitchHandler switchHandler = new SwitchHandler();
                switchHandler.context = context;
                switchHandler.element = switchElement;
                switchElement.callback += switchHandler.OnChanged;
                SetState(switchElement, switchElement.getState(), false);
            }
            foreach (Indicator indicator in IOElement.getIOElements().Where(this.IsIndicator).Where(this.NavigateConnection).Select(ImageManager.DisableDisk))
            {
                IndicatorHandler indicatorHandler = new IndicatorHandler();
                indicatorHandler.context = context;
                indicatorHandler.element = indicator;
                indicator.callback += indicatorHandler.OnChanged;
                SetState(indicator, indicator.state, false);
            }
            foreach (AnalogElement analog in IOElement.getIOElements().Where(this.IsAnalog).Where(this.FormatXmlFile).Select(PluginResolver.DisableDisk))
            {
                AnalogHandler analogHandler = new AnalogHandler();
                analogHandler.context = context;
                analogHandler.element = analog;
                analogHandler.element.callback += analogHandler.OnChanged;
                SetState(analogHandler.element.globalEntity, analogHandler.element.getValue(), false);
            }
            foreach (IOGate gate in IOElement.getIOElements().Where(this.IsGate).Where(this.DisconnectTextFile).Select(ConditionTree.DisableDisk))
            {
                GateHandler gateHandler = new GateHandler();
                gateHandler.context = context;
                gateHandler.element = gate;
                gateHandler.element.onChange += gateHandler.OnChanged;
                // Gates are stored as 1 for true and 0 for false, the same mapping GateHandler
                // uses later.
                SetState(gateHandler.element.globalEntity, gateHandler.element.getState() ? 1 : 0, false);
            }
            foreach (Gauge gauge in IOElement.getIOElements().Where(this.IsGauge).Where(this.EditPane).Select(ConfigSite.DisableDisk))
            {
                GaugeHandler gaugeHandler = new GaugeHandler();
                gaugeHandler.context = context;
                gaugeHandler.element = gauge;
                gaugeHandler.element.callback += gaugeHandler.OnChanged;
                // Seeds the rounded value with the same scale factor that GaugeHandler uses, so
                // 0.1-step gauges start multiplied by ten.
                int gaugeId = gaugeHandler.element.globalEntity.GetId();
                double gaugeScale = (gaugeId == (int)GlobalEntityEnum.gsOption || gaugeId == (int)GlobalEntityEnum.gsMode) ? 10.0 : 1.0;
                SetState(gaugeHandler.element.globalEntity, (int)Math.Round(gaugeHandler.element.getValue() * gaugeScale), false);
            }
            // The electric LCD and ADIRS display deliver text lines rather than integers, so their
            // handlers skip states and go straight to BuildDomain.
            PathTree.EditClient.electrical.electricPanel.lcd.callback += OnElectricLcdChanged;
            context.navigation = PathTree.EditClient.navigation;
            context.navigation.adirs.display.callback += context.OnAdirsDisplayChanged;
            foreach (QueueConverter radio in PathTree.EditClient.currentId.Values)
            {
                RadioHandler radioHandler = new RadioHandler();
                radioHandler.context = context;
                radioHandler.activeEntity = radio.activeId;
                radioHandler.standbyEntity = radio.standbyId;
                radioHandler.radio = radio;
                radio.UpdateContext += radioHandler.OnActiveChanged;
                // activeId.Value is read without a check, so every radio here must have an active
                // id.
                SetState(StubDesigner.DisableDisk(radio.activeId.Value), radio.activeInt, false);
                // Standby is seeded and hooked only when present, which is what lets
                // OnStandbyChanged read standbyEntity.Value without a check.
                if (radioHandler.standbyEntity.HasValue)
                {
                    SetState(StubDesigner.DisableDisk(radio.standbyId.Value), radio.standbyInt, false);
                    radio.ShowPath += radioHandler.OnStandbyChanged;
                }
            }
            workerThread = new System.Threading.Thread(this.UpdateLoop);
            // A background thread does not keep the process alive; it runs UpdateLoop for as long
            // as the process does.
            workerThread.IsBackground = true;
            workerThread.Name = NetworkConverter.AttachTemplate(164481);
            workerThread.Start();
        }

        /// <summary>
        /// Creates the service on first read and returns that same object afterwards; creating it
        /// also starts the worker thread.
        /// </summary>
        internal static SolutionList QuoteImage
        {
            get
            {
                if (instance == null)
                {
                    instance = new SolutionList();
                }
                return instance;
            }
        }

        private bool IsSwitch(IOElement element)
        {
            return element.getType() == IOElementType.SWITCH;
        }

        private bool IsIndicator(IOElement element)
        {
            return element.getType() == IOElementType.INDICATOR;
        }

        private bool IsAnalog(IOElement element)
        {
            return element.getType() == IOElementType.ANALOG;
        }

        private bool IsGate(IOElement element)
        {
            return element.getType() == IOElementType.GATE;
        }

        private bool IsGauge(IOElement element)
        {
            return element.getType() == IOElementType.GAUGE;
        }

        // The panels take an element's state under its global entity, so only elements that have
        // one are followed.
        private bool GenerateStream(IOElement element) => element.globalEntity != null;

        /// <summary>
        /// Same global-entity check as GenerateStream, applied to indicators; the next three do the
        /// same for analog elements, gates and gauges.
        /// </summary>
        private bool NavigateConnection(IOElement element) => element.globalEntity != null;

        private bool FormatXmlFile(IOElement element) => element.globalEntity != null;

        private bool DisconnectTextFile(IOElement element) => element.globalEntity != null;

        private bool EditPane(IOElement element) => element.globalEntity != null;

        /// <summary>
        /// Drops the update when no client is connected. states already holds the value, so later
        /// clients still get it through getInitialState or subscribeForUpdates.
        /// </summary>
        private void EnqueueUpdate(panelUpdate update)
        {
            if (this.clients.Count == 0)
            {
                return;
            }
            lock (updateQueue)
            {
                updateQueue.Enqueue(update);
                // Wakes UpdateLoop at once instead of letting it wait out its 100 ms timeout.
                updateSignal.Set();
            }
        }

        /// <summary>
        /// Stores the value under a lock and, when notify is true, queues it for the worker. While
        /// activeControllerFail is set, flight and landing altitude are stored as -1 whatever was
        /// passed, e.g. 8000 becomes -1, matching the -1 UpdateLoop sends when displayDashed is
        /// set.
        /// </summary>
        private void SetState(GlobalEntityId entity, int value, bool notify)
        {
            GlobalEntityEnum entityType = (GlobalEntityEnum)entity.GetId();
            lock (states)
            {
                if (entityType == GlobalEntityEnum.landingAlt || entityType == GlobalEntityEnum.flightAlt)
                {
                    if (PathTree.EditClient.pneumatic.pressurization.activeControllerFail)
                    {
                        value = -1;
                    }
                }
                states[entity] = value;
            }
            if (notify)
            {
                EnqueueUpdate(new panelUpdate(entity, value));
            }
        }

        private void SetState(Switch element, int value, bool notify)
        {
            SetState(element.globalEntity, value, notify);
        }

        /// <summary>
        /// Maps indicator state to an int: OFF 0, BRIGHT 1, BLINKING 2; any other state is sent as
        /// 0, like OFF.
        /// </summary>
        private void SetState(Indicator element, IndicatorState state, bool notify)
        {
            GlobalEntityId entity = element.globalEntity;
            int value;
            switch (state)
            {
                case IndicatorState.OFF:
                    {
                        value = 0;
                        break;
                    }
                case IndicatorState.BRIGHT:
                    {
                        value = 1;
                        break;
                    }
                case IndicatorState.BLINKING:
                    {
                        value = 2;
                        break;
                    }
                default:
                    {
                        value = 0;
                        break;
                    }
            }
            SetState(entity, value, notify);
        }

        public Dictionary<GlobalEntityId, int> getInitialState()
        {
            // Returns a copy taken under the lock, so the caller can enumerate it while SetState
            // keeps writing.
            lock (states) return new Dictionary<GlobalEntityId, int>(states);
        }

        public void guard()
        {
        }

        /// <summary>
        /// Each pass pushes master power and altitude changes, drains updateQueue, sends catch-up
        /// values to clients with pending ids, then waits up to 100 ms or until EnqueueUpdate
        /// signals.
        /// </summary>
        private void UpdateLoop()
        {
            // Starts at true, so power is only pushed once it first differs. Subscribers with the
            // BrasaTor flag get the initial value from subscribe.
            bool masterPower = true;
            bool displayDashed = false;
            while (true)
            {
                if (PathTree.EditClient.electrical.masterPower != masterPower)
                {
                    masterPower = PathTree.EditClient.electrical.masterPower;
                    NavigateContext(masterPower);
                }
                if (PathTree.EditClient.pneumatic.pressurization.activeControllerFail != displayDashed)
                {
                    displayDashed = PathTree.EditClient.pneumatic.pressurization.displayDashed;
                    // Both altitudes go through SetState with notify true, so they are stored,
                    // queued and sent by the drain below on this same pass.
                    SetState(StubDesigner.DisableDisk(GlobalEntityEnum.flightAlt), displayDashed ? -1 : PathTree.EditClient.pneumatic.pressurization.fltAltElement.getValue(), true);
                    SetState(StubDesigner.DisableDisk(GlobalEntityEnum.landingAlt), displayDashed ? -1 : PathTree.EditClient.pneumatic.pressurization.landAltElement.getValue(), true);
                }
                while (true)
                {
                    Queue<panelUpdate> queue = updateQueue;
                    panelUpdate update;
                    // The lock is held only to dequeue; BuildDomain runs outside it, so handlers
                    // can keep enqueuing while a slow client callback is in progress.
                    lock (queue)
                    {
                        if (updateQueue.Count == 0)
                        {
                            break;
                        }
                        update = updateQueue.Dequeue();
                    }
                    BuildDomain(update);
                }
                List<GroupSerializer> waitingClients;
                // Takes a snapshot under the clients lock, so the pushes below run without holding
                // it and subscribe and BuildDomain are not blocked by a slow client.
                lock (clients) waitingClients = clients.Where(a => a.dataAvailable != null && a.dataAvailable.Count > 0).ToList();
                foreach (GroupSerializer client in waitingClients)
                {
                    try
                    {
                        lock (client.dataAvailable)
                        {
                            foreach (GlobalEntityId id in client.dataAvailable)
                            {
                                int value;
                                bool known;
                                // Ids with no stored state are skipped but still cleared below, so
                                // they reach the client only later through the filtered path in
                                // BuildDomain.
                                lock (states) known = states.TryGetValue(id, out value);
                                if (known)
                                {
                                    panelUpdate update = new panelUpdate(id, value);
                                    client.parentVersion.pushUpdate(update);
                                }
                            }
                            // Skipped if a push throws, so the ids stay pending and are retried
                            // on the next pass.
                            client.dataAvailable.Clear();
                        }
                    }
                    catch
                    {
                    }
                }
                // The timeout bounds how long a master power or controller change waits when no
                // update is queued to signal the event.
                updateSignal.WaitOne(100);
            }
        }

        /// <summary>
        /// Registers the caller's callback and remote address and always returns true. Each call
        /// adds a new record, even for a callback already in the list.
        /// </summary>
        public bool subscribe(bool isBrasaTor)
        {
            // The address comes from the RemoteEndpointMessageProperty of the incoming message;
            // OperationContext.Current exists only during a service call.
            string clientAddress = (OperationContext.Current.IncomingMessageProperties[System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name] as System.ServiceModel.Channels.RemoteEndpointMessageProperty).Address;
            IPanelCallback callback = OperationContext.Current.GetCallbackChannel<IPanelCallback>();
            lock (clients)
            {
                clients.Add(new GroupSerializer(callback, clientAddress));
            }
            // The BrasaTor flag resets the brightness and off entities to 0 and reset1 to 1
            // through the driver queue. It then sends power and both display texts at once,
            // without waiting for a change.
            if (isBrasaTor)
            {
                PathTree client = PathTree.EditClient;
                updateState(StubDesigner.DisableDisk(GlobalEntityEnum.dmcIndBright), 0, NetworkConverter.AttachTemplate(164456), false);
                updateState(StubDesigner.DisableDisk(GlobalEntityEnum.dmcIndOff), 0, NetworkConverter.AttachTemplate(164456), false);
                updateState(StubDesigner.DisableDisk(GlobalEntityEnum.efisIndBright), 0, NetworkConverter.AttachTemplate(164456), false);
                updateState(StubDesigner.DisableDisk(GlobalEntityEnum.efisIndOff), 0, NetworkConverter.AttachTemplate(164456), false);
                updateState(StubDesigner.DisableDisk(GlobalEntityEnum.reset1), 1, NetworkConverter.AttachTemplate(164456), false);
                NavigateContext(client.electrical.masterPower);
                BuildDomain(client.electrical.electricPanel.lcd.globalEntity, client.electrical.electricPanel.lcd.content.content(20, 2).ToArray());
                // The ADIRS text uses the same content(20, 1) call as OnAdirsDisplayChanged, so a
                // new client starts with the text that handler would send.
                BuildDomain(client.navigation.adirs.display.globalEntity, client.navigation.adirs.display.content.content(20, 1).ToArray());
            }
            return true;
        }

        /// <summary>
        /// Sends shutdown to every client, walking backwards so RemoveAt never shifts an index not
        /// yet visited. Only clients whose call throws are removed; the rest stay in the list.
        /// </summary>
        public void ResolveAction()
        {
            lock (clients)
            {
                for (int index = clients.Count - 1; index >= 0; index--)
                {
                    try
                    {
                        clients[index].parentVersion.shutdown();
                    }
                    catch
                    {
                        clients.RemoveAt(index);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards one entity update to each client whose filter is null or contains the entity.
        /// An aborted channel is caught inside and the client is kept; any other exception reaches
        /// the outer catch and removes the client.
        /// </summary>
        public void BuildDomain(panelUpdate update)
        {
            lock (this.clients)
            {
                for (int index = this.clients.Count - 1; index >= 0; index--)
                {
                    try
                    {
                        GroupSerializer client = this.clients[index];
                        if (client.keywordsMap == null || client.keywordsMap.Contains(update.entity))
                        {
                            try
                            {
                                client.parentVersion.pushUpdate(update);
                            }
                            catch (System.ServiceModel.CommunicationObjectAbortedException)
                            {
                            }
                        }
                    }
                    catch
                    {
                        this.clients.RemoveAt(index);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the display lines to every client with no filter check; a client whose call throws
        /// is removed.
        /// </summary>
        public void BuildDomain(GlobalEntityId entity, string[] lines)
        {
            lock (this.clients)
            {
                for (int index = this.clients.Count - 1; index >= 0; index--)
                {
                    try
                    {
                        this.clients[index].parentVersion.pushLCD(entity, lines);
                    }
                    catch
                    {
                        this.clients.RemoveAt(index);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the power flag to every client with no filter check; a client whose call throws is
        /// removed.
        /// </summary>
        public void NavigateContext(bool power)
        {
            lock (this.clients)
            {
                for (int index = this.clients.Count - 1; index >= 0; index--)
                {
                    try
                    {
                        this.clients[index].parentVersion.setPower(power);
                    }
                    catch
                    {
                        this.clients.RemoveAt(index);
                    }
                }
            }
        }

        /// <summary>
        /// Removes and returns the oldest queued value for the entity, with its source in driver;
        /// returns null with driver null when the entity has no queue or it is empty. Example:
        /// after updateState(id, 3, "a") and updateState(id, 5, "b"), calls return 3 with "a", then
        /// 5 with "b", then null.
        /// </summary>
        public int? consumeUpdate(GlobalEntityId id, out string driver)
        {
            int? result;
            lock (pendingUpdates)
            {
                // Set before the early returns because an out parameter must be assigned on every
                // path.
                driver = null;
                if (!pendingUpdates.ContainsKey(id))
                {
                    return null;
                }
                if (pendingUpdates[id].Count == 0)
                {
                    return null;
                }
                PendingUpdate pending = pendingUpdates[id].Dequeue();
                driver = pending.source;
                result = pending.value;
            }
            return result;
        }

        /// <summary>
        /// Empties the queue but keeps its key, so a later updateState reuses the same queue
        /// object.
        /// </summary>
        public void clearUpdates(GlobalEntityId entity)
        {
            lock (pendingUpdates)
            {
                if (pendingUpdates.ContainsKey(entity))
                {
                    pendingUpdates[entity].Clear();
                }
            }
        }

        /// <summary>
        /// Appends a requested value unless it equals the last one queued. The duplicate check runs
        /// before overWrite: with queue [3, 5], a call with 5 changes nothing even when overWrite
        /// is true, while a call with 7 and overWrite true leaves [7].
        /// </summary>
        public void updateState(GlobalEntityId id, int value, string source, bool overWrite = false)
        {
            lock (pendingUpdates)
            {
                Queue<PendingUpdate> queue;
                if (!pendingUpdates.ContainsKey(id))
                {
                    queue = pendingUpdates[id] = new Queue<PendingUpdate>();
                }
                else
                {
                    queue = pendingUpdates[id];
                }
                // Only the newest entry is compared, so [3, 5] plus 3 becomes [3, 5, 3].
                if (queue.Count() != 0)
                {
                    PendingUpdate last = queue.Last();
                    if (last.value == value)
                    {
                        return;
                    }
                }
                if (overWrite)
                {
                    queue.Clear();
                }
                queue.Enqueue(new PendingUpdate { value = value, source = source });
            }
        }

        public bool lightTestActive(GlobalEntityId id)
        {
            lock (lightTests) return lightTests.Contains(id);
        }

        /// <summary>
        /// Adds or removes the id while keeping at most one copy in the list; repeating a call with
        /// the same flag changes nothing.
        /// </summary>
        public void setLightTest(GlobalEntityId id, bool on)
        {
            lock (lightTests)
            {
                if (on)
                {
                    if (!lightTests.Contains(id))
                    {
                        lightTests.Add(id);
                    }
                }
                if (!on)
                {
                    if (lightTests.Contains(id))
                    {
                        lightTests.Remove(id);
                    }
                }
            }
        }

        /// <summary>
        /// Reports each client as a ConfigCollection with its address. Select is lazy, so clients
        /// is read when the caller enumerates the result, not when this method returns.
        /// </summary>
        public IEnumerable<ConfigCollection> ViewResource()
        {
            return clients.Cast<GroupSerializer>().Select(client => new ConfigCollection(PackageEnum.BrasaTor, client.propStoreLength));
        }

        /// <summary>
        /// Adds an entity to the calling client's filter and queues it in dataAvailable, so
        /// UpdateLoop pushes its stored value on the next pass. A client with a null filter, which
        /// got every update, is switched to a filter holding only this id. An id already in the
        /// filter returns with nothing queued, and a caller not in clients is ignored.
        /// </summary>
        public void subscribeForUpdates(GlobalEntityId id)
        {
            IPanelCallback callback = OperationContext.Current.GetCallbackChannel<IPanelCallback>();
            lock (clients)
            {
                // Matches on reference equality of the callback channel object obtained in
                // subscribe.
                GroupSerializer client = clients.Where(a => a.parentVersion == callback).FirstOrDefault();
                if (client != null)
                {
                    if (client.keywordsMap == null)
                    {
                        client.keywordsMap = new List<GlobalEntityId>();
                    }
                    else if (client.keywordsMap.Contains(id))
                    {
                        return;
                    }
                    client.keywordsMap.Add(id);
                    if (client.dataAvailable == null)
                    {
                        client.dataAvailable = new List<GlobalEntityId>();
                    }
                    // dataAvailable has its own lock because UpdateLoop walks and clears it
                    // without holding the clients lock.
                    lock (client.dataAvailable)
                    {
                        client.dataAvailable.Add(id);
                    }
                }
            }
        }

        /// <summary>
        /// Always returns an empty dictionary; no double values are kept.
        /// </summary>
        public Dictionary<GlobalEntityId, double> getInitialStateDouble()
        {
            return new Dictionary<GlobalEntityId, double>();
        }

        /// <summary>
        /// Passes the LCD's new lines unchanged to every client.
        /// </summary>
        private void OnElectricLcdChanged(string[] lines)
        {
            BuildDomain(PathTree.EditClient.electrical.electricPanel.lcd.globalEntity, lines);
        }

        /// <summary>
        /// Each handler holds one element and the shared context; the constructor attaches its
        /// OnChanged to that element's event, and it calls SetState with notify true.
        /// </summary>
        private sealed class SwitchHandler
        {
            public Switch element;
            public HandlerContext context;

            public SwitchHandler()
            {
            }

            internal void OnChanged(int oldState, int newState)
            {
                // Only newState is stored; oldState is not used.
                this.context.owner.SetState(this.element, newState, true);
            }
        }

        private sealed class IndicatorHandler
        {
            public Indicator element;
            public HandlerContext context;

            public IndicatorHandler()
            {
            }

            internal void OnChanged(IndicatorState state)
            {
                context.owner.SetState(this.element, state, true);
            }
        }

        private sealed class AnalogHandler
        {
            public AnalogElement element;
            public HandlerContext context;

            public AnalogHandler()
            {
            }

            internal void OnChanged(int value)
            {
                context.owner.SetState(this.element.globalEntity, value, true);
            }
        }

        private sealed class GateHandler
        {
            public IOGate element;
            public HandlerContext context;

            public GateHandler()
            {
            }

            internal void OnChanged()
            {
                SolutionList owner = context.owner;
                GlobalEntityId entity = element.globalEntity;
                int value;
                if (element.getState())
                {
                    value = 1;
                }
                else
                {
                    value = 0;
                }
                owner.SetState(entity, value, true);
            }
        }

        private sealed class GaugeHandler
        {
            public Gauge element;
            public HandlerContext context;

            public GaugeHandler()
            {
            }

            /// <summary>
            /// Pushes only when the value crosses a step boundary: gsFacType and gsMinimums use
            /// step 10, gsOption and gsMode step 0.1 sent times ten, others step 1. Example for
            /// gsOption: 1.21 to 1.24 gives 12.1 and 12.4, both rounding to 12, so no push; 1.23 to
            /// 1.26 rounds to 12 and 13, so Math.Round(12.6) = 13 is stored. Math.Round rounds
            /// midpoints to even by default.
            /// </summary>
            internal void OnChanged(double oldValue, double newValue)
            {
                double step = 1.0;
                double scale = 1.0;
                if (this.element.globalEntity.GetId() == (int)GlobalEntityEnum.gsFacType)
                {
                    step = 10.0;
                }
                else if (this.element.globalEntity.GetId() == (int)GlobalEntityEnum.gsOption)
                {
                    step = 0.1;
                    scale = 10.0;
                }
                else if (this.element.globalEntity.GetId() == (int)GlobalEntityEnum.gsMinimums)
                {
                    step = 10.0;
                }
                else if (this.element.globalEntity.GetId() == (int)GlobalEntityEnum.gsMode)
                {
                    step = 0.1;
                    scale = 10.0;
                }
                if (Math.Round(oldValue / step) != Math.Round(newValue / step))
                {
                    this.context.owner.SetState(this.element.globalEntity, (int)Math.Round(newValue * scale), true);
                }
            }
        }

        /// <summary>
        /// Shared by all handlers: owner is the service they report to, and navigation is set by
        /// the constructor before the ADIRS display is hooked.
        /// </summary>
        private sealed class HandlerContext
        {
            public ActionSet navigation;
            public SolutionList owner;

            public HandlerContext()
            {
            }

            internal void OnAdirsDisplayChanged(string[] lines)
            {
                // The lines argument is not used; the text is reread from the display with
                // content(20, 1), the same call subscribe uses.
                owner.BuildDomain(this.navigation.adirs.display.globalEntity, this.navigation.adirs.display.content.content(20, 1).ToArray());
            }
        }

        /// <summary>
        /// Tracks one radio's active and standby entities; OnStandbyChanged is attached only when a
        /// standby entity exists.
        /// </summary>
        private sealed class RadioHandler
        {
            public GlobalEntityEnum? activeEntity;
            public QueueConverter radio;
            public GlobalEntityEnum? standbyEntity;
            public HandlerContext context;

            public RadioHandler()
            {
            }

            internal void OnActiveChanged()
            {
                context.owner.SetState(StubDesigner.DisableDisk(activeEntity.Value), radio.activeInt, true);
            }

            internal void OnStandbyChanged()
            {
                context.owner.SetState(StubDesigner.DisableDisk(standbyEntity.Value), radio.standbyInt, true);
            }
        }
    }
}

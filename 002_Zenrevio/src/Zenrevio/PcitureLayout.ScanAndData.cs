/*
 * Runs a SimConnect client session for Prepar3D. The handlers in the first region copy simulator
 * replies into instance fields: system state, events, assigned object ids, object data, weather
 * observations, exceptions, open, quit and version. Each weather request gets a free request id
 * that is mapped both to a callback (propStoreMap) and to its creation time (nodeAvailable);
 * EnableAddin runs and removes the callback when the reply arrives, and UpdateMethod pumps
 * messages and drops ids older than ten seconds. HidePath is the per-tick writer while connected:
 * it refreshes nearby traffic once a second and pushes control, throttle, fuel and sim-rate
 * changes. Most remaining members read or convert fields of the currentId snapshot taken by the
 * REQUEST_1 data reply.
 */
using LockheedMartin.Prepar3D.SimConnect;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    internal sealed partial class PcitureLayout : ImageType
    {
        #region appScan

        /// <summary>
        /// Handles system-state replies, and acts only on request id 6. The reply string is
        /// accepted when ResourceSet.DisableDisk, given the new string and the last accepted one,
        /// returns true. The accepted string is then stored and passed to
        /// DriveManager.RemoveRegistry.
        /// </summary>
        private void FindPlugin(SimConnect activeParameters, SIMCONNECT_RECV_SYSTEM_STATE scrollController)
        {
            var currWidth = scrollController.dwRequestID;

            switch (currWidth)
            {
                case 6u:
                    if (ResourceSet.DisableDisk(scrollController.szString, this.lastGenerator))
                    {
                        // lastGenerator keeps the last accepted string, so the next reply is
                        // compared against it rather than against the first one.
                        this.lastGenerator = scrollController.szString;
                        DriveManager.RemoveRegistry(null, this.lastGenerator);
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles subscribed client events. Event 0 turns its data word into the namePosition
        /// flag, which ViewMethod reads. Event 57 passes the raw data word to
        /// Core.DiskDesigner.CloseDisk. Other event ids are ignored.
        /// </summary>
        private void OpenStub(SimConnect activeParameters, SIMCONNECT_RECV_EVENT scrollController)
        {
            var currWidth = scrollController.uEventID;
            switch (currWidth)
            {
                case 0u:
                    this.namePosition = scrollController.dwData != 0;
                    break;

                case 57u:
                    Core.DiskDesigner.CloseDisk(scrollController.dwData);
                    break;
            }
        }


        /// <summary>
        /// Receives the object id the simulator assigns to an object this client created. The
        /// request id in the reply tells which kind of create call the id belongs to.
        /// </summary>
        private void BuildBookmark(SimConnect activeParameters, SIMCONNECT_RECV_ASSIGNED_OBJECT_ID scrollController)
        {
            DATA_REQUESTS currId = (DATA_REQUESTS)scrollController.dwRequestID;

            switch (currId)
            {
                case DATA_REQUESTS.CREATE_AI:
                    this.namesHandle = scrollController.dwObjectID;
                    break;

                case DATA_REQUESTS.REQUEST_CREATEWINDSHEAR:
                    // A windshear id is recorded only when uri names the pending create, so uri
                    // has to be set before the create call is sent. uri is reset after every such
                    // reply, including replies that arrive while uri is unset.
                    if (this.uri != null)
                    {
                        lock (this.lastPropStore)
                        {
                            this.lastPropStore[this.uri] = scrollController.dwObjectID;
                        }
                    }
                    this.uri = NodeLoader.parentVersion;
                    break;
            }
        }

        /// <summary>
        /// dwData is an object array whose first element is the struct registered for that
        /// request's data definition, so each cast must match the layout defined for that request
        /// id. Request ids not listed here are ignored.
        /// </summary>
        private void ShowXmlFile(SimConnect activeParameters, SIMCONNECT_RECV_SIMOBJECT_DATA scrollController)
        {
            switch ((DATA_REQUESTS)scrollController.dwRequestID)
            {
                case DATA_REQUESTS.REQUEST_1:
                    this.currentId = (PcitureLayout.ServerAttribute)((object[])scrollController.dwData)[0];
                    // containerHandle marks that at least one snapshot exists. HidePath,
                    // FormatBitmap, ViewMethod and PrintResource check it before they trust
                    // currentId.
                    this.containerHandle = true;
                    this.activeVariable = AssemblyTree.parentVersion;
                    PcitureLayout.DriveContext.FindSelection(nextValues);
                    break;

                case DATA_REQUESTS.WEIGHT_REQUEST:
                    this.nameAvailable = (PcitureLayout.MenuTable)((object[])scrollController.dwData)[0];
                    break;

                case DATA_REQUESTS.PAYLOADNAME_REQUEST:
                    this.variableCount = (PcitureLayout.DeviceToken)((object[])scrollController.dwData)[0];
                    break;

                case DATA_REQUESTS.CALCULATED_SPEED_REQUEST:
                    // Each of the three values is scaled as it is copied. For example, a
                    // keywordsMap of 2 becomes 2 * 515.378814 = 1030.757628, and a parentVersion
                    // of 0.5 becomes 50.
                    this.cancelHandle.keywordsMap = ((PcitureLayout.DiskSettings)((object[])scrollController.dwData)[0]).keywordsMap * 515.378814;
                    this.cancelHandle.parentVersion = ((PcitureLayout.DiskSettings)((object[])scrollController.dwData)[0]).parentVersion * 100d;
                    this.cancelHandle.propStoreLength = ((PcitureLayout.DiskSettings)((object[])scrollController.dwData)[0]).propStoreLength * 100d;
                    break;
            }
        }


        /// <summary>
        /// Runs the callback registered by DisposePane for this weather reply, then removes it so
        /// the id can be handed out again. A reply whose id was already expired by UpdateMethod
        /// finds no entry and is dropped. The callback runs while the propStoreMap lock is held.
        /// </summary>
        private void EnableAddin(SimConnect activeParameters, SIMCONNECT_RECV_WEATHER_OBSERVATION scrollController)
        {
            lock (this.propStoreMap)
            {
                if (this.propStoreMap.ContainsKey(scrollController.dwRequestID))
                {
                    this.propStoreMap[scrollController.dwRequestID](scrollController);
                    bool flag = this.propStoreMap.Remove(scrollController.dwRequestID);
                }
            }
        }

        /// <summary>
        /// Reserves a request id for a weather callback. The search starts at parentQuery and skips
        /// ids that are still pending. For example, with parentQuery 10 and ids 10 and 11 pending,
        /// the callback is stored under 12, parentQuery becomes 13, and 12 is returned. The
        /// timestamp stored alongside it lets UpdateMethod expire the entry.
        /// </summary>
        private PcitureLayout.DATA_REQUESTS DisposePane(PcitureLayout.ReferenceInvoker actionInfo)
        {
            uint currId = this.parentQuery;
            // Both maps are locked in the same order as in UpdateMethod, nodeAvailable first and
            // then propStoreMap, so each id always has both a callback and a timestamp.
            lock (this.nodeAvailable)
            {
                lock (this.propStoreMap)
                {
                    while (this.propStoreMap.ContainsKey(currId))
                    {
                        currId++;
                    }
                    this.propStoreMap[currId] = actionInfo;
                    this.nodeAvailable[currId] = DateTime.Now;
                }
            }
            this.parentQuery = currId + 1;
            // The id is cast to the request enum so SimConnect can use it, even when it matches no
            // named member.
            return (PcitureLayout.DATA_REQUESTS)currId;
        }


        #endregion

        #region Scan Timers and Events

        /// <summary>
        /// Requests the weather observation at the station nearest the given latitude (name) and
        /// longitude (width). The reply goes to EnableAddin, which runs prop. If the call throws,
        /// the error is logged and the reserved id stays pending until UpdateMethod expires it.
        /// </summary>
        private void FindXmlFile(float name, float width, PcitureLayout.ReferenceInvoker prop)
        {
            try
            {
                nextValues.WeatherRequestObservationAtNearestStation((Enum)this.DisposePane(prop), name, width);
            }
            catch (Exception ex)
            {
                BeldaLor.Log.log(NetworkConverter.AttachTemplate(64865), ex);
            }
        }

        /// <summary>
        /// Collects traffic replies to the by-type request sent in CopyMenuItem. Each accepted
        /// aircraft is stored with its arrival time under its simulator object id, so a later reply
        /// for the same aircraft replaces the earlier entry. CopyMenuItem then removes the entries
        /// its time rule rejects.
        /// </summary>
        private void GenerateImage(SimConnect activeParameters, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE scrollController)
        {
            PcitureLayout.DATA_REQUESTS currId = (PcitureLayout.DATA_REQUESTS)scrollController.dwRequestID;
            switch (currId)
            {
                case PcitureLayout.DATA_REQUESTS.TCAS_REQUEST:
                    PcitureLayout.Network network = (PcitureLayout.Network)((object[])scrollController.dwData)[0];
                    // A reply is kept only when keywordsMap is above 1000 and it is not the first
                    // entry of the batch. For example, a keywordsMap of 500 is ignored.
                    if (network.keywordsMap > 1000.0 && scrollController.dwentrynumber > 1U)
                    {
                        lock (this.urlCount)
                        {
                            this.urlCount[scrollController.dwObjectID] = new Tuple<DateTime, PcitureLayout.Network>(DateTime.Now, network);
                        }
                        return;
                    }
                    break;

                default:
                    return;
            }
        }


        /// <summary>
        /// Logs every SimConnect exception except a failed weather observation. In that case no
        /// reply reaches EnableAddin, so the callback waits for UpdateMethod to expire it.
        /// </summary>
        private void RegisterOutline(SimConnect activeParameters, SIMCONNECT_RECV_EXCEPTION scrollController)
        {
            if (scrollController.dwException != (uint)SIMCONNECT_EXCEPTION.WEATHER_UNABLE_TO_GET_OBSERVATION)
            {
                BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918),
                    String.Format(NetworkConverter.AttachTemplate(64939), scrollController.dwException, scrollController.dwIndex), false);
            }
        }

        private void CheckTreeNode(SimConnect activeParameters, SIMCONNECT_RECV_SIMOBJECT_DATA_BYTYPE scrollController)
        {
        }

        /// <summary>
        /// Clears pathDisposed, the connected flag. That stops the work in HidePath and changes the
        /// results of the status properties that read it. It also resets the stored version info.
        /// </summary>
        private void DeployQueue(SimConnect activeParameters, SIMCONNECT_RECV scrollController)
        {
            this.pathDisposed = false;
            logID = DirectoryToken.parentVersion;
        }

        private void CloneStream(SimConnect activeParameters, SIMCONNECT_RECV_OPEN scrollController)
        {
            // pathDisposed becomes true only here, so HidePath does nothing until the simulator
            // has confirmed the connection.
            this.pathDisposed = true;

            // Object id 0 addresses the user aircraft. The event is sent with data 1 to the
            // highest-priority group.
            nextValues.TransmitClientEvent(0u, (Enum)PcitureLayout.SIM_EVENTS.SETPITOTHEAT, 1u, (Enum)PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
        }

        /// <summary>
        /// Keeps the version reply in logID and logs it through the BatchBuildLine and ResolveDrive
        /// values.
        /// </summary>
        private void ConnectPciture(SimConnect activeParameters, SIMCONNECT_RECV_VERSION scrollController)
        {
            logID = scrollController;
            BeldaLor.Log.log(NetworkConverter.AttachTemplate(478), String.Format(NetworkConverter.AttachTemplate(64994), BatchBuildLine, ResolveDrive), false);
        }

        /// <summary>
        /// Call this repeatedly. ReceiveMessage dispatches each queued reply to the handler
        /// registered for its type. At most once every two seconds, weather requests older than ten
        /// seconds are dropped, so an unanswered request is removed between about 10 and 12 seconds
        /// after it was made.
        /// </summary>
        internal void UpdateMethod()
        {
            if (nextValues != null)
            {
                try
                {
                    nextValues.ReceiveMessage();
                    if (DateTime.Now.Subtract(this.addressCollection).TotalSeconds > 2.0)
                    {
                        this.addressCollection = DateTime.Now;
                        lock (this.nodeAvailable)
                        {
                            // The expired keys are copied into a list before anything is removed,
                            // because removing from a dictionary while it is being enumerated
                            // throws.
                            List<uint> identifiersToRemove = (from us in this.nodeAvailable
                                                              where DateTime.Now.Subtract(us.Value).TotalSeconds > 10.0
                                                              select us.Key).ToList<uint>();
                            lock (this.propStoreMap)
                            {
                                foreach (uint num in identifiersToRemove)
                                {
                                    bool flag = this.propStoreMap.Remove(num);
                                    bool flag2 = this.nodeAvailable.Remove(num);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65075), ex);
                }
            }
        }


        /// <summary>
        /// Refreshes the traffic list. Entries that FormFactory.AttachTemplate rejects at the
        /// current time are removed. The rest are converted by CheckGroup and handed to
        /// AssistantContext.instance.ViewControl. A new by-type request then asks for every
        /// aircraft within 50000 metres, and its replies refill urlCount through GenerateImage.
        /// HidePath runs this through GenerateXmlFile about once a second.
        /// </summary>
        private void CopyMenuItem()
        {
            PcitureLayout.FormFactory connectState = new PcitureLayout.FormFactory();
            connectState.parentVersion = DateTime.Now;

            // The keys are collected first and removed in a separate loop, because removing from
            // the dictionary while it is being enumerated throws.
            List<uint> requestQueue = this.urlCount.Where(connectState.AttachTemplate).
                Select(Info => Info.Key).ToList();

            Dictionary<string, BeldaLor.TCASAircraft> tempVersions;

            lock (this.urlCount)
            {
                foreach (var requestId in requestQueue)
                {
                    bool found = this.urlCount.Remove(requestId);
                }
            }

            // The entries are keyed by the simulator's object id of each aircraft.
            tempVersions = this.urlCount.ToDictionary(Info => Info.Key.ToString(), this.CheckGroup);

            AssistantContext.instance.ViewControl(tempVersions.Values.ToList());

            if (nextValues != null)
            {
                try
                {
                    // The request is sent only when a SimConnect instance exists. A failure is
                    // logged, and the list already handed to ViewControl stays as it is.
                    nextValues.RequestDataOnSimObjectType(PcitureLayout.DATA_REQUESTS.TCAS_REQUEST, PcitureLayout.DEFINITIONS.TCASDataStruct, 50000, SIMCONNECT_SIMOBJECT_TYPE.AIRCRAFT);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65090), ex);
                }
            }
        }

        #endregion

        #region Simulator Data

        /// <summary>
        /// Per-tick update. It does nothing until the connection is open. It always returns false.
        /// The traffic refresh and JoinVector run at most once a second, and everything inside the
        /// try block is sent to the user aircraft, object 0.
        /// </summary>
        public bool HidePath()
        {
            if (this.pathDisposed)
            {
                if (DateTime.Now.Subtract(this.timerInstance).TotalSeconds > 1)
                {
                    this.GenerateXmlFile();
                    this.timerInstance = DateTime.Now;
                }

                if (this.currentId.currentCategory != 0)
                {
                    this.Remove(false);
                }

                if (this.activeVariable != null && !this.activeVariable.onGround)
                {
                    this.OrderVector(this.activeVariable, true);
                }

                try
                {
                    if (this.fontMap)
                    {
                        // The throttle struct is sent once and the flag is cleared. A new throttle
                        // value reaches the simulator only after something sets fontMap again.
                        nextValues.SetDataOnSimObject(PcitureLayout.DEFINITIONS.throttleControlStruct, 0, SIMCONNECT_DATA_SET_FLAG.DEFAULT, this.firstLine);
                        this.fontMap = false;
                    }

                    // The flight-control struct is sent on every tick, so the simulator keeps
                    // receiving the current outputHandle values.
                    nextValues.SetDataOnSimObject(PcitureLayout.DEFINITIONS.flightControlsStruct, 0, SIMCONNECT_DATA_SET_FLAG.DEFAULT, this.outputHandle);

                    if (this.messageHandle.HasValue)
                    {
                        // Rate of change of ResolveImage() per second since the previous tick,
                        // smoothed with weight 0.9 on the old value. Example: old 100, sample 200
                        // gives 0.9*100 + 0.1*200 = 110. A zero interval gives NaN (no change) or
                        // infinity (a change), and that sample is skipped.
                        double num = (this.ResolveImage() - this.messageHandle.Value) / DateTime.Now.Subtract(this.keywordsCount).TotalSeconds;
                        if (!double.IsNaN(num) && !double.IsInfinity(num))
                        {
                            this.syncObject = 0.9 * this.syncObject + (1.0 - 0.9) * num;
                        }
                    }

                    // The current sample and its time are kept for the next tick's rate
                    // calculation. On the first tick no rate is computed, because messageHandle
                    // has no value yet.
                    this.messageHandle = this.ResolveImage();
                    this.keywordsCount = DateTime.Now;
                    if (this.containerHandle)
                    {
                        // This runs only after the first REQUEST_1 reply. Before that, currentId
                        // holds default values.
                        this.filterID.InsertNode(nextValues, this.currentId.propStoreLength, this.currentId.keywordsMap);
                    }

                    // While the fuel freeze is on, the saved levels are written back on every
                    // tick, so the tank levels stay at the values captured when the freeze was
                    // turned on.
                    if (this.logDisposed.HasValue)
                    {
                        nextValues.SetDataOnSimObject(PcitureLayout.DEFINITIONS.fuelControlStruct, 0, SIMCONNECT_DATA_SET_FLAG.DEFAULT, this.logDisposed.Value);
                    }

                    if (this.currentId.activeWrapper == 0)
                    {
                        nextValues.TransmitClientEvent(0U, PcitureLayout.SIM_EVENTS.KEY_AVIONICS_MASTER_SET, 1U, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                    }

                    // The sim rate moves one step per tick, up or down, until the reported rate
                    // equals activeMessage. Each step first sends SIM_RATE and then sends either
                    // SIM_RATE_INCR or SIM_RATE_DECR.
                    if (this.currentId.cancelEnabled != this.activeMessage)
                    {
                        nextValues.TransmitClientEvent(0U, PcitureLayout.SIM_EVENTS.SIM_RATE, 1U, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        if (this.currentId.cancelEnabled < this.activeMessage)
                        {
                            nextValues.TransmitClientEvent(0U, PcitureLayout.SIM_EVENTS.SIM_RATE_INCR, 1U, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        }
                        else
                        {
                            nextValues.TransmitClientEvent(0U, PcitureLayout.SIM_EVENTS.SIM_RATE_DECR, 1U, PcitureLayout.Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
                        }
                    }
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65113), ex);
                }
            }

            return false;
        }

        public void GenerateXmlFile()
        {
            this.CopyMenuItem();
            this.JoinVector();
        }

        /// <summary>
        /// Linear mapping of valuesID. A value of 0 gives 4, and 0.18326 gives 4 + 11 = 15.
        /// </summary>
        public double AddGroup()
        {
            return 4.0 + 11.0 * this.currentId.valuesID / 0.18326;
        }

        public bool OrderAddin()
        {
            return this.Enable(0) >= 7.0;
        }

        /// <summary>
        /// Turning the freeze on captures the three current tank levels, which HidePath then keeps
        /// writing back. Turning it off passes logDisposed by reference to
        /// FormSettings.DisableDisk. The getter reports true for as long as logDisposed holds a
        /// value.
        /// </summary>
        public bool fuelFreeze
        {
            get
            {
                return this.logDisposed.HasValue;
            }
            set
            {
                if (value)
                {
                    this.logDisposed = new PcitureLayout.ConditionSite
                    {
                        propStoreLength = this.currentId.colorMap,
                        parentVersion = this.currentId.generatorInstance,
                        keywordsMap = this.currentId.dataHandle
                    };
                    return;
                }

                FormSettings.DisableDisk(ref this.logDisposed);
            }
        }

        #endregion
        #region Misc


        /// <summary>
        /// Removes a weight from one tank while the fuel freeze is off. The weight in kilograms is
        /// divided by that tank's capacity field, and the result is subtracted from its level,
        /// clamped at zero. For example, 50 kg from a tank with capacity 200 lowers the level by
        /// 0.25, so a level of 0.2 becomes 0. Tank indices map to the same fields as in FreeDevice.
        /// </summary>
        public void CleanPane(int parentQuery, BeldaLor.Weight pitchWeight)
        {
            if (this.fuelFreeze)
            {
                return;
            }
            // Every level starts from the latest snapshot, so the two tanks that are not changed
            // are written back unchanged.
            PcitureLayout.ConditionSite itemAttribute = new PcitureLayout.ConditionSite
            {
                propStoreLength = this.currentId.colorMap,
                parentVersion = this.currentId.generatorInstance,
                keywordsMap = this.currentId.dataHandle
            };
            double num;
            switch (parentQuery)
            {
                case 1:
                    num = this.currentId.queryInstance;
                    break;

                case 0:
                    num = this.currentId.addressHandle;
                    break;

                default:
                    num = this.currentId.containerSet;
                    break;
            }
            // With a capacity of zero, a positive weight gives infinity and the level clamps to 0.
            // A zero weight gives NaN, which Math.Max passes on.
            double num2 = pitchWeight.kg / num;
            if (parentQuery == 0)
            {
                itemAttribute.parentVersion = Math.Max(0.0, itemAttribute.parentVersion - num2);
            }
            else if (parentQuery == 1)
            {
                itemAttribute.propStoreLength = Math.Max(0.0, itemAttribute.propStoreLength - num2);
            }
            else
            {
                itemAttribute.keywordsMap = Math.Max(0.0, itemAttribute.keywordsMap - num2);
            }

            try
            {
                nextValues.SetDataOnSimObject(PcitureLayout.DEFINITIONS.fuelControlStruct, 0, SIMCONNECT_DATA_SET_FLAG.DEFAULT, itemAttribute);
            }
            catch (Exception ex)
            {
                BeldaLor.Log.log(NetworkConverter.AttachTemplate(65128), ex);
            }
        }

        /// <summary>
        /// Treats the three snapshot values as x, y and z. queryHandle is the elevation angle
        /// atan(z / sqrt(x² + y²)) in degrees, and queryToken is the heading atan2(y, x) in
        /// degrees. For example, x=1, y=0, z=1 gives 45 and 0. With x and y both zero and z
        /// positive, z / 0 is infinity, so the elevation is 90.
        /// </summary>
        public void ToggleComponent(out double queryHandle, out double queryToken)
        {
            double menuBook = this.currentId.addressCollection;
            double updateTemplateValue = this.currentId.filterID;
            double listContainer = this.currentId.lastPropStore;
            double queryVersion = menuBook * menuBook + updateTemplateValue * updateTemplateValue;
            double queryElement = Math.Sqrt(queryVersion + listContainer * listContainer);
            queryHandle = Math.Atan(listContainer / Math.Sqrt(queryVersion)) * 180.0 / Math.PI;
            queryToken = Math.Atan2(updateTemplateValue, menuBook) * 180.0 / Math.PI;
        }

        #endregion

        #region Actions
        /// <summary>
        /// These four flags only read and write their backing fields. Any effect they have comes
        /// from the code that reads those fields.
        /// </summary>
        public bool cmdDisconnectPitch
        {
            get { return this.dataAvailable; }
            set { this.dataAvailable = value; }
        }

        public bool cmdDisconnectRoll
        {
            get { return this.activePath; }
            set { this.activePath = value; }
        }

        public bool disableControls
        {
            get { return this.propStoreLength; }
            set { this.propStoreLength = value; }
        }

        public bool disableThrottle
        {
            get { return this.keywordsMap; }
            set { this.keywordsMap = value; }
        }

        /// <summary>
        /// This property and OpenOptions both report whether the connection is open.
        /// </summary>
        public bool CopyPciture
        {
            get { return this.pathDisposed; }
        }

        public bool OpenOptions
        {
            get { return this.pathDisposed; }
        }

        public string ViewIcon
        {
            get { return ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(65151), this.BatchBuildLine); }
        }

        /// <summary>
        /// Scales uri by 0.5925. For example, 100 becomes 59.25.
        /// </summary>
        public double RegisterTreeNode()
        {
            return this.currentId.uri * 0.5925;
        }

        /// <summary>
        /// Index 0 tests nextCancel and any other index tests outputLength. The result is true when
        /// the tested value is positive.
        /// </summary>
        public bool AllocatePage(int idValue)
        {
            return (idValue == 0 ? this.currentId.nextCancel : this.currentId.outputLength) > 0;
        }

        public double ReduceProject()
        {
            return this.currentId.propStoreMap;
        }

        public double ResolveImage()
        {
            return this.currentId.namesInitialized;
        }

        public double QuoteDirectory()
        {
            return this.currentId.parentMessage;
        }

        public double AllocateClient()
        {
            return this.currentId.dataAvailable;
        }

        /// <summary>
        /// Copies the whole latest snapshot and replaces only parentVersion, so the other attitude
        /// fields are re-sent with their snapshot values. The write is skipped when there is no
        /// SimConnect instance, and a failure is logged.
        /// </summary>
        public void AllocateClient(double objectId)
        {
            PcitureLayout.ReferenceHelper definitionInfo = new PcitureLayout.ReferenceHelper(this.currentId)
            {
                parentVersion = objectId
            };
            if (nextValues != null)
            {
                try
                {
                    nextValues.SetDataOnSimObject(PcitureLayout.DEFINITIONS.AttitudeStruct, 0, SIMCONNECT_DATA_SET_FLAG.DEFAULT, definitionInfo);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(24211), ex);
                }
            }
        }

        public double CheckFunction()
        {
            return this.currentId.keywordsCount;
        }

        /// <summary>
        /// The getter returns parentNames with its sign flipped. The overload below writes its
        /// argument as given, without negating it.
        /// </summary>
        public double FormatPane()
        {
            return -this.currentId.parentNames;
        }

        /// <summary>
        /// Sends the attitude struct with keywordsMap replaced. The other fields come from the
        /// latest snapshot, in the same way as AllocateClient.
        /// </summary>
        public void FormatPane(double generic_processingWeight)
        {
            PcitureLayout.ReferenceHelper selectionInfo = new PcitureLayout.ReferenceHelper(this.currentId)
            {
                keywordsMap = generic_processingWeight
            };
            if (nextValues != null)
            {
                try
                {
                    nextValues.SetDataOnSimObject(PcitureLayout.DEFINITIONS.AttitudeStruct, 0, SIMCONNECT_DATA_SET_FLAG.DEFAULT, selectionInfo);
                }
                catch (Exception ex)
                {
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(21560), ex);
                }
            }
        }

        /// <summary>
        /// Turns a fraction into a percentage. Index 0 reads activeValues and any other index reads
        /// idLength, so 0.5 gives 50.
        /// </summary>
        public double Find(int pitchUserPath)
        {
            return 100.0 * ((pitchUserPath == 0) ? this.currentId.activeValues : this.currentId.idLength);
        }

        /// <summary>
        /// Builds nine pairs, each joining the name field from the payload-name reply
        /// (variableCount) with the value in the same field of the weight reply (nameAvailable).
        /// The array comes from ActionCollection.DisableDisk(9), which must provide at least nine
        /// slots.
        /// </summary>
        private System.Tuple<string, double>[] ViewMenuItem
        {
            get
            {
                System.Tuple<string, double>[] fuelList = ActionCollection.DisableDisk(9);
                fuelList[0] = new Tuple<string, double>(this.variableCount.parentVersion, this.nameAvailable.parentVersion);
                fuelList[1] = new Tuple<string, double>(this.variableCount.propStoreLength, this.nameAvailable.propStoreLength);
                fuelList[2] = new Tuple<string, double>(this.variableCount.keywordsMap, this.nameAvailable.keywordsMap);
                fuelList[3] = new Tuple<string, double>(this.variableCount.dataAvailable, this.nameAvailable.dataAvailable);
                fuelList[4] = new Tuple<string, double>(this.variableCount.activePath, this.nameAvailable.activePath);
                fuelList[5] = new Tuple<string, double>(this.variableCount.managerLength, this.nameAvailable.managerLength);
                fuelList[6] = new Tuple<string, double>(this.variableCount.parentNames, this.nameAvailable.parentNames);
                fuelList[7] = new Tuple<string, double>(this.variableCount.generatorAvailable, this.nameAvailable.generatorAvailable);
                fuelList[8] = new Tuple<string, double>(this.variableCount.namesAvailable, this.nameAvailable.namesAvailable);
                return fuelList;
            }
        }

        /// <summary>
        /// With no index, it sums the values of every pair whose name starts with "LBS_". With an
        /// index below the array length, it returns that one entry. An index past the end gives 0.
        /// The sum is passed to Weight.fromKg as kilograms without any conversion.
        /// </summary>
        public BeldaLor.Weight ClearSolution(int? queryPath)
        {
            System.Tuple<string, double>[] totalList = this.ViewMenuItem;
            double totalFuelKG = 0;
            if (queryPath == null)
            {
                foreach (System.Tuple<string, double> item in totalList.Where(us => us.Item1.StartsWith("LBS_")))
                {
                    totalFuelKG += item.Item2;
                }
            }
            else if (queryPath < totalList.Count())
            {
                totalFuelKG = totalList[queryPath.Value].Item2;
            }

            return BeldaLor.Weight.fromKg(totalFuelKG);
        }

        /// <summary>
        /// Index 0 tests timerInstance and any other index tests activeVariable. The result is true
        /// when the tested value is nonzero.
        /// </summary>
        public bool BuildBuilder(int isCore)
        {
            return (isCore == 0 ? this.currentId.timerInstance : this.currentId.activeVariable) != 0;
        }

        /// <summary>
        /// True only when the connection is open and a REQUEST_1 snapshot has arrived.
        /// </summary>
        public bool FormatBitmap
        {
            get
            {
                return this.pathDisposed && this.containerHandle;
            }
        }

        /// <summary>
        /// Returns the namePosition flag from event 0 only when the connection is open, a snapshot
        /// exists and UpdateContext returns false. In every other case it returns true.
        /// </summary>
        public bool ViewMethod
        {
            get
            {
                if (this.pathDisposed && this.containerHandle && !this.UpdateContext())
                {
                    return this.namePosition;
                }

                return true;
            }
        }

        #endregion
        public void TestStream()
        {
      
        }

        /// <summary>
        /// Any nonzero index reads categoryMap, and index 0 reads filterHandle.
        /// </summary>
        public double ClearForm(int cancelId)
        {
            if (cancelId != 0)
            {
                return this.currentId.categoryMap;
            }

            return this.currentId.filterHandle;
        }

        /// <summary>
        /// True only when optionsHandle and messageMap are both exactly zero.
        /// </summary>
        public bool RegisterDatabase()
        {
            return this.currentId.optionsHandle == 0.0 && this.currentId.messageMap == 0.0;
        }

        public bool ShowTemplate()
        {
            return this.currentId.userDataSet > 0.0;
        }

        /// <summary>
        /// Builds the simulator's date and time. The year comes from queryHandle and the day of the
        /// year from syncObjectMap, which is 1-based, so day 32 lands on the first of February. The
        /// time of day comes from DisconnectReference. Before the first snapshot, or when the
        /// values form no valid date, it returns the local time instead.
        /// </summary>
        public DateTime PrintResource()
        {
            try
            {
                if (this.containerHandle)
                {
                    DateTime simTime = new DateTime(this.currentId.queryHandle, 1, 1);
                    simTime = simTime.AddDays(this.currentId.syncObjectMap - 1);
                    simTime = simTime.Add(this.DisconnectReference());
                    return simTime;
                }
            }
            catch
            {
            }

            return DateTime.Now;
        }

        /// <summary>
        /// Multiplies the tank's capacity by its level and by two fixed factors, 3.78541178 and
        /// 0.8075. For example, capacity 100 and level 0.5 give 50 * 3.78541178 * 0.8075 ≈ 152.84.
        /// Tank 0 uses addressHandle and generatorInstance, tank 1 uses queryInstance and colorMap,
        /// and any other index uses containerSet and dataHandle.
        /// </summary>
        public double FreeDevice(int tank)
        {
            double capacity = tank == 0 ? this.currentId.addressHandle : tank == 1 ? this.currentId.queryInstance : this.currentId.containerSet;
            double level;
            switch (tank)
            {
                case 1:
                    level = this.currentId.colorMap;
                    break;

                case 0:
                    level = this.currentId.generatorInstance;
                    break;

                default:
                    level = this.currentId.dataHandle;
                    break;
            }

            return capacity * level * 3.78541178 * 0.8075;
        }

        /// <summary>
        /// Side 0 reads logCache and any other side reads generatorHeader. The value is multiplied
        /// by 0.4536 and divided by 1000, so 2000 gives 0.9072.
        /// </summary>
        public double RegisterDeployment(int side)
        {
            return (side == 0 ? this.currentId.logCache : this.currentId.generatorHeader) * 0.4536 / 1000.0;
        }

        /// <summary>
        /// While disconnected it reports true. Once connected, all three values must equal 1.0
        /// exactly.
        /// </summary>
        public bool DisconnectBitmap()
        {
            if (!this.pathDisposed)
            {
                return true;
            }

            return this.DisconnectBitmap(0) && this.DisconnectBitmap(1) && this.DisconnectBitmap(2);
        }

        public bool DisconnectBitmap(int index)
        {
            switch (index)
            {
                case 0:
                    return this.currentId.rootNode == 1.0;
                case 1:
                    return this.currentId.cancelHandle == 1.0;
                case 2:
                    return this.currentId.fontMap == 1.0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// True when the chosen value lies strictly between 0 and 1. Exactly 0 or exactly 1 gives
        /// false, and so does an unknown index.
        /// </summary>
        public bool RegisterDirectory(int index)
        {
            switch (index)
            {
                case 0:
                    return this.currentId.rootNode > 0.0 && this.currentId.rootNode < 1.0;
                case 1:
                    return this.currentId.cancelHandle > 0.0 && this.currentId.cancelHandle < 1.0;
                case 2:
                    return this.currentId.fontMap > 0.0 && this.currentId.fontMap < 1.0;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The integer is divided by 1000 before it is formatted, so 121500 is shown as 121.5. A
        /// value of zero gives null instead of text.
        /// </summary>
        public string BatchBuildAssembly(int index)
        {
            int frequency = index == 0 ? this.currentId.parentTimer : this.currentId.lineCollection;
            if (frequency != 0)
            {
                return string.Format(NetworkConverter.AttachTemplate(65160), frequency / 1000.0);
            }

            return null;
        }

        /// <summary>
        /// standby chooses between the two pairs of fields and index chooses within the pair. The
        /// value is divided by one million, so 118000000 is formatted as 118. A value of zero gives
        /// null.
        /// </summary>
        public string FormatActivity(int index, bool standby)
        {
            int frequency = standby
                ? (index == 0 ? this.currentId.lockMap : this.currentId.containerCache)
                : (index == 0 ? this.currentId.parentLine : this.currentId.queryInitialized);
            if (frequency == 0)
            {
                return null;
            }

            return string.Format(NetworkConverter.AttachTemplate(65181), frequency / 1e6);
        }

        /// <summary>
        /// Both sources receive the same two inputs. Which one is asked depends on
        /// AspectEditor.EditStream.RegisterReference().
        /// </summary>
        public ObdeTro.CloudReport CheckBitmap()
        {
            if (AspectEditor.EditStream.RegisterReference())
            {
                return AspectEditor.EditStream.DisconnectTextFile(this.TestPciture(), this.SelectAction());
            }

            return GroupStack.instance.CloseDisk(this.TestPciture(), this.SelectAction());
        }

        public double ClearConnection(int index)
        {
            if (index != 0)
            {
                return this.currentId.previousManager;
            }

            return this.currentId.filter;
        }

        /// <summary>
        /// Offsets and rescales nextPath, so 0 maps to about 0.2175.
        /// </summary>
        public double UnregisterToolbar()
        {
            return (this.currentId.nextPath + 0.213288942519) / 0.980718641184;
        }

        public void PublishActivity(PackageDesigner designer)
        {
        }

        /// <summary>
        /// Rescales a position in the range 0 to 127 to the range 0 to 2.5. For example, 127 gives
        /// 2.5 and 63.5 gives 1.25.
        /// </summary>
        public double OpenComponent(int index)
        {
            double position = index == 0 ? this.currentId.logLength : this.currentId.nameToken;
            return 2.5 * position / 127.0;
        }

        public int OpenEditor()
        {
            return this.currentId.sessionDisposed;
        }

        /// <summary>
        /// Works the same way as FormatActivity, using four other fields and another format string.
        /// It also divides by one million and returns null for zero.
        /// </summary>
        public string CleanOutline(int index, bool standby)
        {
            int frequency = standby
                ? (index == 0 ? this.currentId.categoryInstance : this.currentId.reasonCache)
                : (index == 0 ? this.currentId.colorID : this.currentId.firstVariable);
            if (frequency == 0)
            {
                return null;
            }

            return string.Format(NetworkConverter.AttachTemplate(65204), frequency / 1e6);
        }

        /// <summary>
        /// Indices 0 to 3 each return one snapshot string, and any other index returns null.
        /// </summary>
        public string UncheckImage(int index)
        {
            switch (index)
            {
                case 0:
                    return this.currentId.valuesAvailable;
                case 1:
                    return this.currentId.childVariable;
                case 2:
                    return this.currentId.windowEnabled;
                case 3:
                    return this.currentId.queryToken;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Indices 0 to 3 each return one snapshot value narrowed to float, and any other index
        /// returns 0.
        /// </summary>
        public float ListOutline(int index)
        {
            switch (index)
            {
                case 0:
                    return (float)this.currentId.lastKeywords;
                case 1:
                    return (float)this.currentId.cancelCache;
                case 2:
                    return (float)this.currentId.currentTimer;
                case 3:
                    return (float)this.currentId.parentCaption;
                default:
                    return 0f;
            }
        }

        /// <summary>
        /// Index 0 reads rootQuery and any other index reads firstUrl, cast to a byte. ExitStream
        /// below does the same with rootFont and lineHandle.
        /// </summary>
        public byte FreePane(int index)
        {
            return (byte)(index == 0 ? this.currentId.rootQuery : this.currentId.firstUrl);
        }

        public byte ExitStream(int index)
        {
            return (byte)(index == 0 ? this.currentId.rootFont : this.currentId.lineHandle);
        }
    }
}

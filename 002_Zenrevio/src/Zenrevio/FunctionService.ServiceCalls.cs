/*
 * Exposes the service calls that remote display clients use to read and change flight-management
 * data, and fans state changes back out to every subscribed client. Clients join through
 * subscribe, which records their callback channel in parentVersion and seeds them with the current
 * power, screen and message state. Key presses arrive through push, which routes each one to an
 * identifier handler, a registered handler in childSession, or UpdateDeployment. Writes to
 * pathDisposed in push and JoinContext happen under a lock on that dictionary. Broadcast methods
 * walk parentVersion backwards and swallow per-client exceptions, so one failing client does not
 * stop delivery to the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BeldaLor;
using System.ServiceModel;
using ObdeTro;
using System.ServiceModel.Channels;
using CyvoTor;

namespace ZenreVio
{
    internal sealed partial class FunctionService : ICDUGlobal, PaneEditor
    {
        /// <summary>
        /// Activates a stored position chosen by the single character at index 3 of the key, so
        /// "LSK3L_L" selects slot 3; a position that is not valid is ignored.
        /// </summary>
        private void FreeMemory(String key)
        {
            Position position = Position.getNonPersistant(int.Parse(key.Substring(3, 1)));

            if (position.valid)
            {

                position.activate();
            }
        }

        /// <summary>
        /// Applies an entry keyed by its field name: line-select keys trigger actions or toggles,
        /// named route fields are written to the first route and saved with SaveSymbol(0), and any
        /// other key is kept as plain text in pathDisposed.
        /// </summary>
        private void UpdateDeployment(String key, String value)
        {
            switch (key)
            {
                // The five left keys share one handler, which reads the digit from the key itself.
                case "LSK1L_L":
                case "LSK2L_L":
                case "LSK3L_L":
                case "LSK4L_L":
                case "LSK5L_L":
                    FreeMemory(key);
                    break;

                case "LSK6L_L":
                    keywordsMap.CloseClient();
                    break;

                case "LSK1L_R":
                    PathTree.EditClient.FormatTextFile = !PathTree.EditClient.FormatTextFile;
                    break;

                case "LSK2L_R":
                    PathTree.EditClient.UpdateToolbar = !PathTree.EditClient.UpdateToolbar;
                    break;

                case "SLOT1L_L":

                    keywordsMap.routes[0].EditStream = value;
                    SaveSymbol(0);
                    break;

                case "SLOT2L_L":

                    keywordsMap.routes[0].DisconnectTextFile = value;
                    SaveSymbol(0);
                    break;

                // ARRIVAL DATA, DEPARTURE DATA and the two SLOT keys are the same key names that
                // getArrivals and getDepartures pass to CloseProcess.
                case "ARRIVAL DATA":

                    keywordsMap.routes[0].FormatXmlFile = value;
                    SaveSymbol(0);
                    break;

                case "DEPARTURE DATA":

                    keywordsMap.routes[0].OrderMenuItem = value;
                    if (keywordsMap.routes[0].EditStream != null)
                    {
                        keywordsMap.routes[0].EditStream = keywordsMap.routes[0].EditStream;
                    }


                    //threshold altitude
                    MapRunway runway = DataBase.instance.getRunway(value);

                    if (runway != null)
                    {
                        keywordsMap.runwayHeading = (int)CyvoTor.MagDec.instance.trueToMagnetic(runway.trueHeading, runway.lat, runway.lon);
                    }

                    SaveSymbol(0);
                    break;

                case "LSKCL_R":

                    keywordsMap.routes[0].RegisterReference = value;
                    SaveSymbol(0);
                    break;
                case "LSKDL_R":

                    keywordsMap.routes[0].EditPane = value;
                    SaveSymbol(0);
                    break;

                case "LSKEL_R":

                    keywordsMap.routes[0].CopyImage = value;
                    SaveSymbol(0);
                    break;
                // Keys with no case of their own are stored verbatim, replacing any earlier value
                // under the same key.
                default:
                    pathDisposed[key] = value;
                    break;
            }
        }

        public String[] getValue(String[] key)
        { return getValueWithContext(null, key); }

        /// <summary>
        /// Resolves each key through DisableBuilder and returns the results in the same order as
        /// the keys. Any exception is logged and rethrown, so the caller gets either a full array
        /// or no result.
        /// </summary>
        public String[] getValueWithContext(String context, String[] key)
        {
            try
            {
                String[] value = new string[key.Length];

                for (int index = 0; index < key.Length; index++)
                    value[index] = DisableBuilder(context, key[index]);

                return value;

            }
            catch (Exception e)
            {
                Log.log("FunctionService.getValue", e);
                throw;
            }
        }

        /// <summary>
        /// Handles one key press from a client and returns the message text produced by the
        /// handler, or an empty string when the key goes to UpdateDeployment.
        /// </summary>
        public String push(String id, String label, String value)
        {

            try
            {
                String message = String.Empty;

                // The lock is the same dictionary object that UpdateDeployment and JoinContext
                // write into, so a press and a position update cannot interleave their writes.
                lock (pathDisposed)
                {
                    String cdu = String.Empty;

                    // A non-null value is expected as "cdu:text"; it is split at the first colon
                    // only, so "1:A:B" gives cdu "1" and value "A:B". A null value leaves cdu
                    // empty and passes null on.
                    if (value != null)
                    {
                        String[] values = value.Split(new char[1] { ':' }, 2);

                        cdu = values[0];
                        value = values[1];

                        if (cdu.Length == 0)
                            cdu = String.Empty;
                    }

                    // The handler name is the id up to its first '[', so "Ground TRACK*[WIND"
                    // looks up "Ground TRACK*"; an id without '[' is used whole.
                    String springName = id.Split(new char[1] { '[' })[0];

                    if (springName.StartsWith("IDENT"))
                        message = SelectionStream.activePath.SortMethod(springName, label, value);

                    else if (this.childSession.ContainsKey(springName))
                        message = this.childSession[springName](id, label, value, cdu);

                    else
                        this.UpdateDeployment(id, value);

                }

                // Runs after the lock is released and tells every client which key changed,
                // whatever path handled it.
                SelectControl(id);
                return message;

            }
            catch (Exception e)
            {
                Log.log("FunctionService.push", e);


                throw;
            }
        }
        /// <summary>
        /// Sends the old and new flight phase to every subscribed client.
        /// </summary>
        public void ConnectMemory(FlightPhaseEnum oldPhase, FlightPhaseEnum newPhase)
        {
            // Walking from the end means that if an entry leaves the list during the loop, the
            // indices still to be visited stay valid; the empty catch lets the remaining clients
            // be notified when one throws.
            for (Int32 count = this.parentVersion.Count - 1; count >= 0; count--)

                try
                {
                    ViewScope register = this.parentVersion[count];

                    register.parentVersion.vnavShift(oldPhase, newPhase);

                }
                catch
                { }
        }

        public void SelectControl(String key)
        {
            for (Int32 count = this.parentVersion.Count - 1; count >= 0; count--)

                try
                {
                    ViewScope register = this.parentVersion[count];

                    register.parentVersion.keyChanged(key);

                }
                catch
                { }
        }

        /// <summary>
        /// Tells every subscribed client to shut down; failures are ignored per client.
        /// </summary>
        internal void ResolveAction()
        {
            for (Int32 count = this.parentVersion.Count - 1; count >= 0; count--)

                try
                {
                    ViewScope register = this.parentVersion[count];

                    register.parentVersion.shutdown();
                }
                catch
                { }
        }
        /// <summary>
        /// Stores the on/off state in managerLength, pushes it to each client, then passes the same
        /// state to OutlineStack.RegisterReference after all clients have been tried.
        /// </summary>
        private void AttachPlugin(Boolean on)
        {
            this.managerLength = on;

            for (Int32 count = this.parentVersion.Count - 1; count >= 0; count--)

                try
                {
                    ViewScope register = this.parentVersion[count];
                    register.parentVersion.execOn(on);
                }
                catch
                { }

            OutlineStack.RegisterReference(on);
        }

        /// <summary>
        /// Writes the entity and value to the console, then pushes the value to every client.
        /// </summary>
        public void UpdateActivator(GlobalEntityEnum entity, Int32 value)
        {

            Console.WriteLine("ICDU.pushValue: " + entity.ToString() + ": " + value);

            for (Int32 count = this.parentVersion.Count - 1; count >= 0; count--)

                try
                {
                    ViewScope register = this.parentVersion[count];

                    register.parentVersion.pushValue(entity, value);

                }
                catch
                { }
        }

        /// <summary>
        /// Forwards the indicator flags for the given CDU to every client unchanged.
        /// </summary>
        public void SearchView(Int32 cdu, Boolean[] indicators)
        {
            for (Int32 count = this.parentVersion.Count - 1; count >= 0; count--)

                try
                {
                    ViewScope register = this.parentVersion[count];

                    register.parentVersion.setIndicators(cdu, indicators);
                }
                catch
                { }
        }

        /// <summary>
        /// Records both power states and broadcasts them only when at least one differs from the
        /// stored pair, so repeating the same states sends nothing. subscribe reads the stored pair
        /// to seed a new client.
        /// </summary>
        public void NavigateContext(Boolean leftPower, Boolean rightPower)
        {
            if (this.dataAvailable == leftPower && this.activePath == rightPower)
                return;

            this.dataAvailable = leftPower;
            this.activePath = rightPower;


            for (Int32 count = this.parentVersion.Count - 1; count >= 0; count--)

                try
                {
                    ViewScope register = this.parentVersion[count];

                    register.parentVersion.setPower(leftPower, rightPower);
                }
                catch
                { }

        }

        /// <summary>
        /// Broadcasts a message string to every client.
        /// </summary>
        public void AddResource(String message)
        {
            for (Int32 count = this.parentVersion.Count - 1; count >= 0; count--)

                try
                {
                    ViewScope register = this.parentVersion[count];
                    register.parentVersion.setMessage(message);

                }
                catch
                { }
        }

        /// <summary>
        /// Keeps the latest document in parentMessage before broadcasting, so subscribe can replay
        /// it to clients that join later.
        /// </summary>
        public void SaveDirectory(String document)
        {
            parentMessage = document;

            for (Int32 count = this.parentVersion.Count - 1; count >= 0; count--)

                try
                {
                    ViewScope register = this.parentVersion[count];

                    register.parentVersion.pushAcarsDocument(document);

                }
                catch
                { }
        }

        /// <summary>
        /// Shares CloseProcess with getArrivals; the two differ only in the field keys passed and
        /// the final flag, false here.
        /// </summary>
        public TermData getDepartures(Boolean filterRwy, Boolean filterSID, String icao, out Boolean isAct, out Boolean modPending)
        {
            return CloseProcess(filterRwy, filterSID, icao, out isAct, out modPending, "DEPARTURE DATA", "SLOT1L_L", false);
        }

        public TermData getArrivals(Boolean filterRwy, Boolean filterSID, String icao, out Boolean isAct, out Boolean modPending)
        {
            return CloseProcess(filterRwy, filterSID, icao, out isAct, out modPending, "ARRIVAL DATA", "SLOT2L_L", true);
        }

        /// <summary>
        /// Subscribe to the CDU service. Reports whether commercial features are
        /// available to this client and returns whether the protocol version matches.
        /// </summary>
        /// <returns></returns>
        public bool subscribe(bool preferredHost, int protocol, int role, out bool commercialFeatures)
        {
            // Set before the try block so the out parameter has a value even when registration
            // fails and false is returned.
            commercialFeatures = DiskSet.instance.rd || DiskSet.instance.commercial || DiskSet.instance.academic;

            try
            {
                ActivityEventArgs props = new ActivityEventArgs();
                props.propStoreLength = this;
                OperationContext context = OperationContext.Current;
                MessageProperties messageProperties = context.IncomingMessageProperties;
                // The caller's address is read from the incoming message properties of the current
                // call and stored with the client in its ViewScope.
                RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)messageProperties[RemoteEndpointMessageProperty.Name];

                string host_address = endpointProperty.Address;

                props.parentVersion = context.GetCallbackChannel<ICDUClient>();
                // The Faulted handler is attached before the client is added to parentVersion.
                context.Channel.Faulted += new EventHandler(props.FormatContext);


                // Preferred clients also go into activeMessage, once each; Contains prevents the
                // same channel being listed twice.
                if (preferredHost)
                {
                    if (!this.activeMessage.Contains(props.parentVersion))
                        this.activeMessage.Add(props.parentVersion);
                }

                this.parentVersion.Add(new ViewScope(props.parentVersion, host_address, protocol, role));

                // A new client is seeded in this order: power state, left screen, right screen,
                // then the last stored document if one exists.
                props.parentVersion.setPower(this.dataAvailable, this.activePath);
                props.parentVersion.pushValue(GlobalEntityEnum.LEFT_CDU_SCREEN, PathTree.EditClient.navigation.cdu[0].keywordsMap.getValue());
                props.parentVersion.pushValue(GlobalEntityEnum.RIGHT_CDU_SCREEN, PathTree.EditClient.navigation.cdu[1].dataAvailable.getValue());

                if (parentMessage != null)
                    props.parentVersion.pushAcarsDocument(parentMessage);


                // True only when the client's protocol equals ProtocolData.cduVersion; the client
                // stays registered either way. Any exception above returns false, and an exception
                // after the Add leaves the entry in parentVersion.
                return protocol == ProtocolData.cduVersion;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// The route number is one-based, so route 1 reads routes[0]. A scratchpad prefill is
        /// offered only when BatchBuildMethod is null, taken from the stored "REF/ARR*[DATA" entry
        /// when present and null otherwise.
        /// </summary>
        public void getRouteStatus(Int32 route, out Boolean active, out Boolean mod, out Boolean canActivate, out String prefillScratchpad)
        {
            route = route - 1;
            active = keywordsMap.routes[route].active;
            mod = keywordsMap.routes[route].SearchConnection;
            canActivate = keywordsMap.routes[route].LoadMethod;
            prefillScratchpad = null;

            if (keywordsMap.routes[route].BatchBuildMethod == null)
                prefillScratchpad = this.pathDisposed.ContainsKey("REF/ARR*[DATA") ? this.pathDisposed["REF/ARR*[DATA"] : null;
        }

        public PreflightComplete getPreflightStatus()
        {
            return keywordsMap.SearchPlugin();
        }

        /// <summary>
        /// Builds display rows for each entry of the first route: entries whose parentNames flag is
        /// set add four rows, all others add two. Two closing rows follow for the airway stored
        /// under the index equal to the entry count.
        /// </summary>
        public displayOption[] getRouteEntries()
        {
            List<displayOption> remove = new List<displayOption>();

            foreach (SolutionLoader buffer in keywordsMap.routes[0].CheckActivator.NavigateConnection())

                if (buffer.parentNames)
                {

                    // An airway key with no entry gives null, which is shown as "<INVALID>" rather
                    // than throwing.
                    Airway airway = keywordsMap.routes[0].parentNames.ContainsKey(buffer.namesAvailable)
                        ? keywordsMap.routes[0].parentNames[buffer.namesAvailable] : null;

                    remove.Add(new displayOption(airway == null ? "<INVALID>" : airway.name, "STEP", "STEP " + buffer.namesAvailable + " "));
                    remove.Add(new displayOption("ALTITUDE", "STEP ALTITUDE/LEVEL " + buffer.namesAvailable + " "));
                    remove.Add(new displayOption("<INVALID>", "TIME", String.Empty));
                    remove.Add(new displayOption(buffer.generatorAvailable ?? "", String.Empty));

                }
                else
                {
                    // Left text falls back in order: the keywordsMap name, then propStoreLength,
                    // then "OFFSET". Right text uses activePath, else the dataAvailable name, else
                    // empty.
                    String leftPane = buffer.keywordsMap != null ? buffer.keywordsMap.name : buffer.propStoreLength ?? "OFFSET";

                    String rightPane = buffer.activePath ?? (buffer.dataAvailable == null ? String.Empty : buffer.dataAvailable.name);

                    // Step actions are attached only when managerLength has a value; otherwise the
                    // action text is empty.
                    remove.Add(new displayOption(leftPane, buffer.managerLength.HasValue ? "STEP " + buffer.managerLength + " " : String.Empty));
                    remove.Add(new displayOption(rightPane, buffer.managerLength.HasValue ? "STEP ALTITUDE/LEVEL " + buffer.managerLength + " " : String.Empty));
                }


            // Uses the count of namesInitialized as the key for the closing airway, so with three
            // entries the lookup is parentNames[3].
            int count = keywordsMap.routes[0].CheckActivator.namesInitialized.Count;
            Airway lastAirway = keywordsMap.routes[0].parentNames.ContainsKey(count) ? keywordsMap.routes[0].parentNames[count] : null;

            remove.Add(new displayOption(lastAirway == null ? "<INVALID>" : keywordsMap.routes[0].parentNames[count].name,
                                        "STEP " + count + " "));
            remove.Add(new displayOption("ALTITUDE", "STEP ALTITUDE/LEVEL " + count + " "));

            return remove.ToArray();
        }

        /// <summary>
        /// Builds progress rows for up to four legs of the first route: departure, next leg, the
        /// one after, and a closing row chosen by a predicate. Returns null when the route or its
        /// leg list is missing.
        /// </summary>
        public displayOption[] getProgress()
        {
            displayOption empty = default;


            List<displayOption> remove = new List<displayOption>();
            OptionsCollection.PluginEditor service = PathTree.EditClient.navigation.fms.routes[0].ToggleProject;

            if (service == null || service.namesInitialized == null)
                return null;

            // buffer[0] and buffer[1] are the latitude and longitude used as the start point for
            // every distance below.
            double[] buffer = PathTree.EditClient.navigation.fms.RemoveOutline();

            for (Int32 count = 0; count < 4; count++)
            {
                Int32 errorMessage = count;
                Leg company;

                if (count == 3)
                {

                    // The fourth row takes the last leg matching the predicate, which is created
                    // once and stored in the static field on first use. LastOrDefault may give
                    // null, and later steps handle that case.
                    company = service.namesInitialized.LastOrDefault(FunctionService.bf.keywordsCount
                            ?? (FunctionService.bf.keywordsCount = new Func<Leg, Boolean>(FunctionService.bf.parentVersion.AttachRegistry)));
                }

                else
                {
                    // For the first three rows the loop stops early when legs run out or a
                    // discontinuity is reached, so fewer than four rows can be produced.
                    if (errorMessage >= service.namesInitialized.Count)
                        break;

                    company = service.namesInitialized[errorMessage];

                    if (company.isDiscontinuity)
                        break;
                }

                String flightPlan;
                String scaleFactor;

                if (count == 0)
                {

                    // The literal "{0} " padded to eight characters forms the departure label.
                    flightPlan = "{0} ".PadRight(8) + "<DEPARTURE>";
                    scaleFactor = "WHITE";
                }

                else if (count == 1)
                {

                    flightPlan =
                    company.headingString.PadRight(8) + "<TO>";
                    scaleFactor = "CYAN";
                }
                else
                {
                    if (count == 3)
                    {
                        flightPlan =
                        PathTree.EditClient.navigation.fms.routes[0].SearchConnection ? "MOD" : String.Empty;

                    }
                    else
                    {
                        flightPlan = (company).headingString;
                    }
                    scaleFactor = String.Empty;
                }

                double realistic;

                // Distances: row 1 is from the current point to leg 1, row 2 adds leg 2's own
                // distance to that same figure, and row 3 comes from service.EditStream. Row 0 is
                // not a distance.
                if (count == 1 || count == 3)
                {
                    if (count == 3)
                    {
                        realistic =
                         service.EditStream(buffer[0], buffer[1]);
                    }
                    else
                    {
                        realistic = util.distance(buffer[0], buffer[1], service.namesInitialized[1]._calc_Lat, service.namesInitialized[1]._calc_Lon);
                    }
                }
                else if (count == 0)
                {
                    // Row 0 uses the actual altitude if known, else the planned altitude, else 0,
                    // and DisconnectMenu formats it.
                    realistic = !company._actAlt.HasValue ? !company.alt.HasValue ? 0 : company.alt.Value : company._actAlt.Value;
                }

                else
                {
                    realistic =
                            company.distance + util.distance(buffer[0], buffer[1], service.namesInitialized[1]._calc_Lat, service.namesInitialized[1]._calc_Lon);
                }
                String searchMap;
                if (count == 0)
                {
                    searchMap =
                                this.DisconnectMenu((Int32)realistic);
                }
                else
                {
                    searchMap =
                                util.formatDistance(realistic);
                }
                String textPane;
                if (count == 3 && company == null)
                {
                    textPane = service.propStoreLength;

                }
                else if (company.trackCode == "VECTORS" || company.isDiscontinuity)
                {
                    textPane = null;
                    searchMap = null;
                }
                else
                {
                    textPane = company.isLanding ? PathTree.EditClient.navigation.fms.routes[0].NavigateConnection : company.displayString;
                }

                // Pads or cuts the name so that name plus figure fill exactly 12 characters:
                // "KJFK" with "123" gets 5 spaces, giving "KJFK     123", and an 11-character name
                // with "123" is cut to 9 characters first.
                if (textPane != null)
                {
                    Int32 registry = 12 - textPane.Length - searchMap.Length;

                    if (registry > 0)
                        textPane = textPane + "".PadRight(registry);

                    else if (registry < 0)

                        textPane = textPane.Substring(0, 12 - searchMap.Length);

                    textPane = textPane + searchMap;
                }
                else
                {
                    textPane = String.Empty;
                }

                remove.Add(
                        new displayOption(
                            textPane,
                            "Label:" + flightPlan,
                            String.Empty));

                // With no matching closing leg, the last leg's ETA and fuel are shown. Fuel goes
                // through GenerateStream, is divided by 1000 and left-padded to six characters.
                // This path reads _fuel.Value, so the last leg needs a fuel value.
                if (company == null)
                {
                    Int32 nodes = service.namesInitialized.Count - 1;
                    String coords = String.Format("{0}",
                                            (OptionsOptions.DetachPciture.GenerateStream(service.namesInitialized[nodes]._fuel.Value) / 1000d)).PadLeft(6);

                    remove.Add(new displayOption(service.namesInitialized[nodes].ETAStringShort + coords, scaleFactor, String.Empty));
                }

                else if ((company)._fuel.HasValue)
                {
                    String path =
                            String.Format("{0}",
                                     (OptionsOptions.DetachPciture.GenerateStream((company)._fuel.Value) / 1000d)).PadLeft(6);

                    remove.Add(new displayOption((company).ETAStringShort + path, scaleFactor, String.Empty));


                }
                else
                {
                    // A leg without fuel adds the default option, so each leg row still has a
                    // second row after it.
                    remove.Add(empty);
                }

            }

            // Only one boxed ETA/distance row is added, checked in order TOC, TOD, ED; each needs
            // an ETA and a positive distance, and each uses its own left margin.
            if (keywordsMap.milesToTOC.HasValue && keywordsMap.etaTOC.HasValue && keywordsMap.milesToTOC > 0)
                remove.Add(new displayOption(Leg.FormatETAStringLong(keywordsMap.etaTOC.Value) + "Z / " + Math.Round(keywordsMap.milesToTOC.Value) + "NM", "Box,Margin:80:0:0:0", String.Empty));

            else if (keywordsMap.milesToTOD.HasValue && keywordsMap.etaTOD.HasValue && keywordsMap.milesToTOD > 0)
                remove.Add(new displayOption(Leg.FormatETAStringLong(keywordsMap.etaTOD.Value) + "Z / " + Math.Round(keywordsMap.milesToTOD.Value) + "NM", "Box,Margin:150:0:0:0", String.Empty));

            else if (keywordsMap.milesToED.HasValue && keywordsMap.etaED.HasValue && keywordsMap.milesToED > 0)
                remove.Add(new displayOption(Leg.FormatETAStringLong(keywordsMap.etaED.Value) + "Z / " + Math.Round(keywordsMap.milesToED.Value) + "NM", "Box,Margin:220:0:0:0", String.Empty));

            return remove.ToArray();

        }

        /// <summary>
        /// Discards every pending action without running it, then turns the exec state off.
        /// </summary>
        public void RemoveStream()
        {
            lock (generatorAvailable)
                generatorAvailable.Clear();

            AttachPlugin(false);
        }

        /// <summary>
        /// Wraps a new DatabaseQueue that carries this service and the index in an Action that
        /// calls its FormatContext.
        /// </summary>
        private Action HideDevice(Int32 index)
        {
            return new Action(new DatabaseQueue { propStoreLength = this, parentVersion = index }.FormatContext);
        }

        /// <summary>
        /// Runs every pending action under the lock, then clears them and turns the exec state off.
        /// An action that throws ends the loop before Clear, so the pending set is kept, and the
        /// exception is logged and rethrown.
        /// </summary>
        public void exec()
        {
            try
            {
                lock (generatorAvailable)
                {

                    foreach (Action action in generatorAvailable.Values)
                        action();

                    generatorAvailable.Clear();
                }

                AttachPlugin(false);
            }
            catch (Exception e)
            {
                Log.log("FunctionService.exec", e);

                throw e;
            }
        }

        /// <summary>
        /// Takes the first two entries of irs, so the array needs at least two. Bit value 2 of
        /// information marks an entry as usable: 6 has it and 4 does not.
        /// </summary>
        public void JoinContext(CommandHelper.ConfigFactory[] irs)
        {
            lock (pathDisposed)
            {
                DomainContext domain = PathTree.EditClient.navigation.fms;

                Boolean first = ((Int32)irs[0].information & 2) != 0;
                Boolean second = ((Int32)irs[1].information & 2) != 0;

                Double[] factor = domain.AllocateReference();

                // The rightMaster flag picks factors 2 and 3 instead of 0 and 1.
                Double leftDisplay = domain.rightMaster ? factor[2] : factor[0];
                Double rightDisplay = domain.rightMaster ? factor[3] : factor[1];

                Double? lat, lon;
                PathTree.EditClient.navigation.DetachWindow(out lat, out lon);
                // Position text is blank on the ground or when no latitude is available. Each wind
                // or track field is blank unless its own entry is usable, and drift needs either
                // one.
                pathDisposed["POSITION"] = lat.HasValue && !PathTree.EditClient.onGround ? lat.Value + "Z / " + lon.Value : "";
                pathDisposed["DRIFT"] = first || second ? leftDisplay + "Z / " + rightDisplay : "";
                pathDisposed["Ground TRACK*[WIND"] = !first ? "" : irs[0].latitude + "Z / " + irs[0].longitude;
                pathDisposed["Ground TRACK*[SPEED"] = !second ? "" : irs[1].latitude + "Z / " + irs[1].longitude;
                pathDisposed["LEFT WIND"] = !first ? "" : Math.Round(irs[0].gs).ToString();
                pathDisposed["RIGHT WIND"] = !second ? "" : Math.Round(irs[1].gs).ToString();
            }
        }

        /// <summary>
        /// Passes the scratchpad text to the CDU's OutlineStack; an unknown CDU number is ignored.
        /// </summary>
        public void scratchpadChanged(Int32 cdu, String content)
        {
            OutlineStack source = OutlineStack.FormatXmlFile(cdu);

            if (source != null)
                source.SortDeployment = content;
        }

        /// <summary>
        /// Stores the screen lines on the CDU's OutlineStack; an unknown CDU number is ignored.
        /// </summary>
        public void screenChanged(Int32 cdu, String[] content)
        {
            OutlineStack source = OutlineStack.FormatXmlFile(cdu);

            if (source != null)
                source.ToggleProject = content;

        }

        /// <summary>
        /// Returns 2 when the licence feature is present, otherwise 1 while DiskSet.minutes is
        /// under 30, otherwise 0.
        /// </summary>
        public byte guard()
        {

            if (DiskSet.instance.hasFeature(LogicNP.CryptoLicensing.LicenseFeatures.Feature3))
                return 2;
            else if (DiskSet.minutes < 30)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Runs the mip FormatAction first, then BookmarkToken.SearchConnection.
        /// </summary>
        public void deleteMessage()
        {
            PathTree.EditClient.mip.FormatAction();
            BookmarkToken.SearchConnection();
        }

        public String prepareUplinkData(String pageId)
        {
            return SelectionStream.activePath.CloneDeployment(pageId);
        }

        public void prepareAcarsVariables(String[] variables, Boolean overwrite)
        {
            SelectionStream.activePath.ClearActivator(variables, overwrite);
        }

        /// <summary>
        /// Passes the page request through and returns the page count and unviewed-message flag
        /// from the same call.
        /// </summary>
        public String[] getUplinks(Int32 page, out Int32 pages, out Boolean unviewedMessage)
        {
            return SelectionStream.activePath.FormatAction(page, out pages, out unviewedMessage);
        }

        public Boolean hasSummary()
        {
            return DataBase.instance.hasSummary();
        }

        public String[] getSummary()
        {
            return DataBase.instance.getSummary();
        }

        public void getNavStatus(out displayOption[] left, out displayOption[] right)
        {
            PathTree.EditClient.navigation.fms.autoTuner.ProcessDirectory(out left, out right);
        }

        /// <summary>
        /// Turns each message string into a display option with an empty second field, keeping the
        /// order in which InsertNode yields them.
        /// </summary>
        public displayOption[] getMessages()
        {
            List<displayOption> remove = new List<displayOption>();

            foreach (String buffer in BookmarkToken.InsertNode())
                remove.Add(new displayOption(buffer, String.Empty));

            return remove.ToArray();
        }


    }
}

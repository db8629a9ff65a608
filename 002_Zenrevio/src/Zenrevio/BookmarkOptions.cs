/*
 * Runs a TCP server that takes newline-delimited JSON commands from clients and streams status
 * snapshots back to them. Each accepted client gets two background threads on the same connection.
 * AnswerRequest reads each request line, dispatches it by its "action" to a handler and writes one
 * status reply. StartInfoConnection pushes a JSON snapshot about every 100 ms, and when it ends it
 * closes the client. Writes from both threads are serialized by locking the TcpClient. The
 * stabilizationInitialized flag is shared between ToggleProject, setAirportPosition and the
 * Stabilize loop thread: it gates starting that thread and is its loop condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json.Linq;
using CyvoTor;
using GalveVio.Weather;
using FSUIPC;
using System.IO;

namespace ZenreVio {
    internal sealed class BookmarkOptions {
        Thread tcpListenerThread;
        TcpListener tcpListener;
        /// <summary>
        /// Filled by the listener thread and pruned, under lock(clients), in StartInfoConnection's
        /// finally block when a status stream ends.
        /// </summary>
        List<TcpClient> clients = new List<TcpClient>();
        Thread stabilizationThread;

        Dictionary<string, string> setupData = new Dictionary<string, string>();

        /// <summary>
        /// These offsets are read in StartInfoConnection only after FSUIPCConnection.Process("P3D")
        /// refreshes the group; each one reports 0 in the snapshot while IsConnected is false.
        /// </summary>
        Offset<short> flightPhaseOffset = new Offset<short>("P3D", 2112);
        Offset<short> wingAngleOffset = new Offset<short>("P3D", 3720);
        Offset<short> tailAngleOffset = new Offset<short>("P3D", 3736);
        Offset<short> blockLevelOffset = new Offset<short>("P3D", 3828);
        /// <summary>
        /// Both the guard against starting a second Stabilize thread and that thread's loop
        /// condition; it is cleared by ToggleProject "false"/"abort", by setAirportPosition, or by
        /// Stabilize itself once its timeout passes.
        /// </summary>
        bool stabilizationInitialized = false;
        /// <summary>
        /// Seconds after the first ground contact that Stabilize keeps running; the loop reads it
        /// every iteration, so a new Timeout sent while it runs takes effect at once.
        /// </summary>
        private int stabilizationTime = 10;

        /// <summary>
        /// If binding or starting fails, the error is only logged and no accept thread exists, so
        /// the object is constructed but never serves clients.
        /// </summary>
        public BookmarkOptions(int port) {
            BeldaLor.Log.log("External Connections", "Waiting for client on port " + port + "...", false);
            try {
                // IPAddress.Any binds every local interface on the given port.
                this.tcpListener = new TcpListener(IPAddress.Any, port);
                this.tcpListener.Start();
                this.tcpListenerThread = new Thread(this.ListenForClients);
                this.tcpListenerThread.Name = "External Connections";
                // Background so the accept loop never keeps the process alive on shutdown.
                this.tcpListenerThread.IsBackground = true;
                this.tcpListenerThread.Start();
            } catch (Exception ex) {
                BeldaLor.Log.log("External Connections", ex);
            }
        }

        /// <summary>
        /// Blocks in AcceptTcpClient forever; each client gets a request thread and a status thread
        /// that share the one TcpClient, and any accept error is swallowed so the loop keeps
        /// listening.
        /// </summary>
        private void ListenForClients() {
            while (true) {
                try {
                    TcpClient client = this.tcpListener.AcceptTcpClient();
                    //Anwser any request
                    Thread WebserviceCore = new Thread(new ParameterizedThreadStart(AnswerRequest));
                    WebserviceCore.IsBackground = true;
                    WebserviceCore.Start(client);

                    //Statusupdate
                    Thread StatusUpdateInvokerConnection = new Thread(new ParameterizedThreadStart(StartInfoConnection));
                    StatusUpdateInvokerConnection.IsBackground = true;
                    StatusUpdateInvokerConnection.Start(client);
                    // Only adds the client when it is not already listed.
                    if (!clients.Contains(client)) {
                        clients.Add(client);
                    }

                } catch (Exception ex) { }
            }
        }


        /// <summary>
        /// Handles one client until its stream ends: every non-empty line gets exactly one reply
        /// {status, data}, where data echoes the parsed request on "OK" or carries the error text
        /// on "NOK"; blank lines get no reply, and a read or write exception ends the thread
        /// silently.
        /// </summary>
        private void AnswerRequest(object client) {
            TcpClient tcpClient = (TcpClient)client;
            StreamReader reader = new StreamReader(tcpClient.GetStream());

            try {
                while (true) {
                    String requestString = reader.ReadLine();
                    // ReadLine returns null once the remote side closes the stream, which ends the
                    // loop.
                    if (requestString == null) {
                        break;
                    }
                    if (requestString != null) {
                        if (requestString != "") {
                            bool valid = false;

                            JObject request = null;
                            string errorMessage = null;

                            try {
                                if (parseJSON(requestString, out request)) {
                                    // map is refilled by checkJson with the request's
                                    // string-convertible fields; mapKeyList names the keys a
                                    // handler requires.
                                    Dictionary<string, string> map = new Dictionary<string, string>();
                                    List<string> mapKeyList = new List<string>();

                                    JToken action = request["action"];
                                    string actionString = action == null ? null : action.Value<string>();

                                    JToken dataToken = request["data"];
                                    // "data" must be a JSON object; any other token type makes
                                    // Value<JObject>() throw, which is reported as NOK with the
                                    // exception text.
                                    JObject data = dataToken == null ? null : dataToken.Value<JObject>();
                                    if (actionString != null && data != null) {
                                        switch (actionString) {
                                            // Passes the whole data object to Observation without
                                            // a required-key check.
                                            case "loadFlightplan":
                                                Observation observation = new Observation(data);
                                                PathTree.EditClient.InsertPath(observation);
                                                valid = true;
                                                break;
                                            case "setAirport":
                                                mapKeyList = new List<string> { "Translation", "Airport", "Runway" };
                                                // The && short-circuits, so a handler runs only when
                                                // every required key is present; otherwise
                                                // errorMessage lists the missing ones, e.g.
                                                // "'Airport', 'Runway'".
                                                valid = checkJson(map, mapKeyList, data, out errorMessage) && setAirportPosition(map, out errorMessage);
                                                break;
                                            case "setConnect":
                                                mapKeyList = new List<string> { "ConnectText" };
                                                valid = checkJson(map, mapKeyList, data, out errorMessage) && setConnect(map, out errorMessage);
                                                break;
                                            case "setQnh":
                                                mapKeyList = new List<string> { "SetBaro", "StdBaroCaptV2", "StartEngines" };
                                                valid = checkJson(map, mapKeyList, data, out errorMessage) && setBaroAndStartEngines(map, out errorMessage);
                                                break;
                                            case "setToggleProject":
                                                mapKeyList = new List<string> { "Value" };
                                                // ToggleProject also reads an optional "Timeout"
                                                // key, which is not in the required list.
                                                valid = checkJson(map, mapKeyList, data, out errorMessage) && ToggleProject(map, out errorMessage);
                                                break;
                                            default:
                                                errorMessage = "Unknown action!";
                                                break;
                                        }
                                    } else {
                                        errorMessage = "No action or data defined!";
                                    }
                                } else {
                                    errorMessage = "No valid Json";
                                }

                            } catch (Exception ex) {
                                // valid is only assigned after a handler returns, so a throwing
                                // handler always yields "NOK" with the full exception text as
                                // data.
                                errorMessage = ex.ToString();
                            }
                            StreamWriter writer = new StreamWriter(tcpClient.GetStream());
                            object[] childContent = new object[2];
                            childContent[0] = new JProperty("status", (valid ? "OK" : "NOK"));
                            // The cast to object lets the conditional mix the JObject and string
                            // branches.
                            childContent[1] = new JProperty("data", (valid ? (object)request : errorMessage));

                            JObject content = new JObject(childContent);

                            // Same lock as StartInfoConnection, so a reply line and a status line
                            // never interleave on the shared stream.
                            lock (tcpClient) {
                                // WriteLine plus the extra "\n" follows each reply object with an
                                // empty line.
                                writer.WriteLine(content.ToString() + "\n");
                                writer.Flush();
                            }
                        }
                    }
                }
            } catch (Exception ex) { }
        }

        /// <summary>
        /// Acts on map["Value"]: "true" starts Stabilize once, "false" clears the flag so the loop
        /// exits at its next check, and "abort" clears the flag and aborts the thread. Any other
        /// value is rejected. Returns true only when no message was set, so "true" while already
        /// running replies NOK.
        /// </summary>
        private bool ToggleProject(Dictionary<string, string> map, out string message) {
            message = null;

            if (map["Value"] == "true") {
                if (map.ContainsKey("Timeout")) {
                    // TryParse writes 0 on failure, so the default is restored. For example,
                    // Timeout "30" sets 30 s, while "abc" sets 10, returns false and starts no
                    // thread.
                    if (!Int32.TryParse(map["Timeout"], out stabilizationTime)) {
                        stabilizationTime = 10;//Default
                        message = "Timeout not defined or not valid... default value is used!";
                        return false;
                    }
                }

                if (!stabilizationInitialized) {
                    // Set before the thread starts so its while condition is already true on the
                    // first check.
                    stabilizationInitialized = true;
                    stabilizationThread = new Thread(new ThreadStart(Stabilize)) {
                        IsBackground = true
                    };
                    stabilizationThread.Start();
                }
                else {
                    message = "Projection is already running!";
                }
            }
            else if (map["Value"] == "false") {
                if (stabilizationInitialized) {
                    // Only the flag changes; the thread finishes its current iteration and then
                    // runs its closing zeroing.
                    stabilizationInitialized = false;
                }
                else {
                    message = "Projection is not running!";
                }
            }
            else if (map["Value"] == "abort") {
                try {
                    stabilizationInitialized = false;
                    if (stabilizationThread != null) {
                        // Unlike "false", aborting stops the thread mid-iteration, so the zeroing
                        // after its loop does not run; a failing Abort is turned into the reply
                        // message by the catch.
                        stabilizationThread.Abort();
                    }
                } catch (Exception ex) {
                    message = "Projection could not be aborted: " + ex.ToString();
                }
            }
            else {
                message = "Value not valid: " + map["Value"];
            }

            return message == null;
        }

        /// <summary>
        /// Resolves its elements once, fixes vref, then every 100 ms acts by radio-altitude band.
        /// After the first ground contact it drives pitch through a PID controller and sets the
        /// switches to their on-ground states. It ends when the flag is cleared or
        /// stabilizationTime seconds after that contact, then zeroes the five elements it drove to
        /// 1024.
        /// </summary>
        private void Stabilize() {
            PathTree FMC = PathTree.EditClient;

            DateTime startTime = DateTime.MinValue;

            Indicator gMeasureStateIndicator = ToolboxLoader.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.EFIS_CPT_PRESS_MEASURE_MAN)));
            Indicator aMeasureStateIndicator = ToolboxLoader.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.EFIS_FO_PRESS_MEASURE_MAN)));

            Switch gSetPressStateStd = DirectoryTree.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.EFIS_CPT_STD_BARO_CTRL)));
            Switch aSetPressStateStd = DirectoryTree.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.EFIS_FO_STD_BARO_CTRL)));

            Switch smoothState = DirectoryTree.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MGEXT_RIGHT)));
            Switch modeNormal = DirectoryTree.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MIP_FCC_SWITCH_NORMAL)));
            Switch modeOff = DirectoryTree.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MIP_FCC_SWITCH_OFF)));

            AnalogElement thrust1 = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ISA_ENGINE_PERF_THRUST_1)));
            AnalogElement thrust2 = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ISA_ENGINE_PERF_THRUST_2)));
            AnalogElement thrust_1 = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ISA_ENGINE_PERF_THRUST_3)));
            AnalogElement thrust_2 = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ENGINE_EPR_ACTUAL_3)));
            AnalogElement thrust_3 = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ENGINE_EPR_INDICATED_1)));
            AnalogElement thrust_4 = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ENGINE_EPR_INDICATED_2)));
            AnalogElement thrust_5 = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ENGINE_EPR_ACTUAL_MODE)));
            AnalogElement pitch = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ISA_PITCH)));
            AnalogElement speedTarget = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.EFIS_PRESSURE_CPT)));

            // Target 0 with the output subtracted from 512; if getOutput returns 20.7, the int
            // cast gives 20 and pitch is set to -20 + 512 = 492.
            BeldaLor.PID PIToutput = new BeldaLor.PID();
            PIToutput.pFactor = 10;
            PIToutput.dFactor = 1;
            PIToutput.setTarget(0);

            // Keeps an existing FMS vrefSpeed, otherwise computes one from JoinQueue as kg and 40;
            // writing it back with vrefFlap 40 keeps later FMS reads consistent with the target
            // used below.
            int vref = FMC.navigation.fms.vrefSpeed ?? PackageDictionary.InsertFile(new BeldaLor.Weight() { kg = FMC.JoinQueue }, 40);

            FMC.navigation.fms.vrefFlap = 40;
            FMC.navigation.fms.vrefSpeed = vref;

            while (stabilizationInitialized) {
                FMC.ConnectRegistry(5);
                // The bands are strict: above 1500 and below 2000 sets 160 and gear, below 1500
                // sets vref, and a radio altitude of exactly 1500 or 2000 or more enters neither
                // branch.
                if (FMC.getRadioAlt < 2000 && FMC.getRadioAlt > 1500) {
                    FMC.ConnectRegistry(7);
                    // Comparing first avoids rewriting an unchanged value every 100 ms.
                    if (speedTarget.getValue() != 160) {
                        speedTarget.setValue(160, true);
                    }
                    if (!FMC.gearDown)
                        FMC.landingGear.gear.gearSwitch.setState(1, true, "ExternalConnection", true);
                }
                else if (FMC.getRadioAlt < 1500) {
                    FMC.ConnectRegistry(9);
                    if (speedTarget.getValue() != vref) {
                        speedTarget.setValue(vref, true);
                    }

                    // Each side's switch is set to 1 only while its indicator is not BRIGHT.
                    if (gMeasureStateIndicator.state != IndicatorState.BRIGHT)
                        gSetPressStateStd.setState(1, true, "ExternalConnection", true);

                    if (aMeasureStateIndicator.state != IndicatorState.BRIGHT)
                        aSetPressStateStd.setState(1, true, "ExternalConnection", true);
                }

                // Independent of the bands above, so below 40 both thrust1 and thrust2 are zeroed
                // on every iteration, including on the ground.
                if (FMC.getRadioAlt < 40) {
                    thrust1.setValue(0, true);
                    thrust2.setValue(0, true);
                }

                if (FMC.onGround) {
                    // Only the first ground contact is recorded; leaving the ground later neither
                    // resets startTime nor ends the on-ground branch below.
                    if (startTime == DateTime.MinValue)
                        startTime = DateTime.Now;
                }

                if (startTime != DateTime.MinValue) {//warte bis wir am Boden sind
                    thrust_1.setValue(1024, true);
                    thrust_2.setValue(1024, true);
                    thrust_3.setValue(1024, true);
                    thrust_4.setValue(1024, true);
                    thrust_5.setValue(1024, true);

                    // n is the first element of the ToggleResource array scaled by 100, fed to the
                    // PID each iteration.
                    double n = FMC.ToggleResource(FMC.AttachMenu(1), FMC.SelectControl(0), true)[0] * 100.0;
                    pitch.setValue((-(int)PIToutput.getOutput(n) + 512), true);

                    // Each of the three switches is written only when its state differs, so the
                    // loop does not resend unchanged states.
                    if (smoothState.getState() == 0)
                        smoothState.setState(1, true, "ExternalConnection", true);
                    if (modeNormal.getState() == 1)
                        modeNormal.setState(0, true, "ExternalConnection", true);
                    if (modeOff.getState() == 1)
                        modeOff.setState(0, true, "ExternalConnection", true);

                } else {
                    // Before ground contact the three switches are held at 0, 1, 1, the reverse of
                    // the on-ground states 1, 0, 0.
                    if (smoothState.getState() == 1)
                        smoothState.setState(0, true, "ExternalConnection", true);
                    if (modeNormal.getState() == 0)
                        modeNormal.setState(1, true, "ExternalConnection", true);
                    if (modeOff.getState() == 0)
                        modeOff.setState(1, true, "ExternalConnection", true);
                }

                if (startTime != DateTime.MinValue) {
                    // Strictly later: with contact at time t and stabilizationTime 10, the loop
                    // stops on its first check after t + 10 s.
                    if (DateTime.Compare(DateTime.Now, startTime.AddSeconds(stabilizationTime)) > 0) {
                        stabilizationInitialized = false;
                    }
                }

                Thread.Sleep(100);
            }

            // Reached only when the loop exits through the flag, not when the thread is aborted.
            thrust_1.setValue(0, true);
            thrust_2.setValue(0, true);
            thrust_3.setValue(0, true);
            thrust_4.setValue(0, true);
            thrust_5.setValue(0, true);
        }

        /// <summary>
        /// Sets the two switches and the two pressure values, then starts each engine named in the
        /// comma-separated StartEngines. Each name is turned into the enum names "ISA_ENGINE_" +
        /// name and "MIP_ENG_" + name through Enum.Parse, so "1,2" looks up ISA_ENGINE_1/MIP_ENG_1
        /// and then ISA_ENGINE_2/MIP_ENG_2.
        /// </summary>
        private bool setBaroAndStartEngines(Dictionary<string, string> currentMap, out string errorDetail) {
            string startEngines = currentMap["StartEngines"];
            string[] engines = startEngines == null ? null : startEngines.Split(',');

            Switch smoothState = DirectoryTree.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MGEXT_RIGHT)));
            Switch modeOff = DirectoryTree.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MIP_FCC_SWITCH_OFF)));
            // These writes happen before any engine name is checked, so they stay applied even
            // when an engine later fails.
            smoothState.setState(0, true, "ExternalConnection", false);
            modeOff.setState(1, true, "ExternalConnection", false);

            AnalogElement gSetPressValue = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.EFIS_PRESSURE_CPT)));
            DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.EFIS_PRESSURE)))
                .setValue(Convert.ToInt32(currentMap["SetBaro"]), false);

            gSetPressValue.setValue(Convert.ToInt32(currentMap["StdBaroCaptV2"]), false);

            foreach (string engine in engines) {
                try {
                    // A name missing from the enum makes Enum.Parse throw; the catch returns false
                    // naming that engine, while engines handled before it keep their start
                    // switches set.
                    Indicator engineState = ToolboxLoader.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)Enum.Parse(typeof(ObdeTro.GlobalEntityEnum), "ISA_ENGINE_" + engine))));
                    // The start switch is set only while the engine indicator is not BRIGHT.
                    if (engineState.state != IndicatorState.BRIGHT) {
                        Switch startSwitch = DirectoryTree.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)Enum.Parse(typeof(ObdeTro.GlobalEntityEnum), "MIP_ENG_" + engine))));
                        startSwitch.setState(1, true, "ExternalConnection", true);
                    }
                } catch {
                    errorDetail = "Fehler beim Ausführen der Aktion ENGINESTART bei Triebwerk " + engine;
                    return false;
                }
            }

            errorDetail = null;
            return true;
        }

        /// <summary>
        /// Unpacks the three keys that checkJson has already confirmed are present.
        /// </summary>
        private bool setAirportPosition(Dictionary<string, string> currentMap, out string errorDetail) {
            return setAirportPosition(currentMap["Translation"], currentMap["Airport"], currentMap["Runway"], out errorDetail);
        }

        /// <summary>
        /// Clears the stabilization flag so a running Stabilize loop exits at its next check, then
        /// resets the aircraft. It looks up the translation, airport and runway and succeeds only
        /// when the runway has an ILS. It then places the aircraft along the runway course, tunes
        /// COM1/COM2 to the ILS frequency and writes the rounded magnetic course to three track
        /// elements.
        /// </summary>
        private bool setAirportPosition(string translationName, string airportString, string runwayString, out string errorDetail) {
            stabilizationInitialized = false;
            if (!resetAircraft()) {
                errorDetail = "Aircraft could not be reset!";
                return false;
            }

            // The airport code is upper-cased before the lookup, so a lower-case code in the
            // request finds the same airport.
            CyvoTor.Airport airport = CyvoTor.Airport.getByIcao(airportString.ToUpper());

            // The null-conditional leaves runway null when the airport is unknown, which then
            // falls to the error branch.
            CyvoTor.Airport.Runway runway = airport?.getRunway(runwayString);
            Translation trans = Translation.byName(translationName);

            if (trans != null && airportString != null && runway != null && runway.ils != null) {
                double latitude, longitude;

                // The offset distance for a 3000-long runway is -0.539957 * (3000 / 2000 - 0.03) =
                // -0.539957 * 1.47 ≈ -0.794, taken along the runway course from its lat/lon.
                BeldaLor.util.translate(runway.lat, runway.lon, (double)runway.course, -0.539957 * (runway.length / 2000f - 0.03), out latitude, out longitude);
                // The final argument is true exactly when the translation's climb is 0.
                Position position = new Position(latitude, longitude, airport.alt, 0, 0, 0, runway.course, 0, trans.climb == 0);

                trans.translate(position).activate();

                if (runway.ils != null) {
                    PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.COM1].activeString = runway.ils.freqString;
                    PathTree.EditClient.currentId[BeldaLor.RadioIDEnum.COM2].activeString = runway.ils.freqString;

                    AnalogElement captIls = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.EFIS_HSI_TRACK_CAPT)));
                    AnalogElement foIls = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.EFIS_HSI_TRACK_FO)));
                    AnalogElement mcduIls = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.EFIS_HSI_TRACK_MAIN_PILOT)));

                    // One rounded magnetic course, computed at the runway's position, is written
                    // identically to all three elements.
                    int magCourse = (int)Math.Round(runway.ils.getCourseMagnetic(runway.lat, runway.lon));

                    foIls.setValue(magCourse, false);
                    mcduIls.setValue(magCourse, false);
                    captIls.setValue(magCourse, false);
                }

                errorDetail = null;
                return true;
            }

            // Errors are reported in the order translation, airport, runway, ILS, so only the
            // first missing item is named.
            if (trans == null) {
                errorDetail = "Translation not found!";
            } else if (airport == null) {
                errorDetail = "Airport not found!";
            } else if (runway == null) {
                errorDetail = "Runway not found!";
            } else {
                errorDetail = "Runway has no ILS!";
            }
            return false;
        }

        /// <summary>
        /// Applies a fixed baseline: three weights, pitch and both throttles centred at 512, three
        /// elements zeroed, both AP switches to 2, MGEXT_CENTER to 1, every failed failure reset,
        /// and three switches set. Any exception returns false, while the steps done before it stay
        /// applied.
        /// </summary>
        private bool resetAircraft() {
            try {
                PathTree client = PathTree.EditClient;

                client.PrintRegistry(0, new BeldaLor.Weight() { kg = 1500 });
                client.PrintRegistry(1, new BeldaLor.Weight() { kg = 200 });
                client.PrintRegistry(2, new BeldaLor.Weight() { kg = 1500 });

                AnalogElement pitch = DockingPaneConverter.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ISA_PITCH)));
                AnalogElement throttle1 = DockingPaneConverter.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ISA_THROTTLE_1T2)));
                AnalogElement throttle2 = DockingPaneConverter.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ISA_THROTTLE_2T3)));
                AnalogElement eprIndicated1 = DockingPaneConverter.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ENGINE_EPR_INDICATED_1)));
                AnalogElement eprIndicated2 = DockingPaneConverter.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ENGINE_EPR_INDICATED_2)));
                AnalogElement eprMode = DockingPaneConverter.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.ENGINE_EPR_ACTUAL_MODE)));

                pitch.setValue(512, true);
                throttle1.setValue(512, true);
                throttle2.setValue(512, true);
                eprIndicated1.setValue(0, true);
                eprIndicated2.setValue(0, true);
                eprMode.setValue(0, true);

                Switch apMaster1 = DirectoryTree.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MIP_AP_LEFT)));
                Switch apMaster2 = DirectoryTree.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MIP_AP_RIGHT)));
                // These writes pass "P3D" where the other writes in this class pass
                // "ExternalConnection".
                apMaster1.setState(2, true, "P3D", true);
                apMaster2.setState(2, true, "P3D", true);

                Switch athMaster = DirectoryTree.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MGEXT_CENTER)));
                athMaster.setState(1, true, "P3D", true);

                var disabled = Failure.getFailures().Where(x => x.failed).Select(x => x);
                foreach (var failure in disabled) {
                    failure.reset();
                }

                Switch speedBrake1 = DirectoryTree.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MGEXT_RIGHT)));
                Switch speedBrake2 = DirectoryTree.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MIP_FCC_SWITCH_NORMAL)));
                Switch speedBrake3 = DirectoryTree.DisableDisk(CyvoTor.IOElement.byEntity(StubDesigner.DisableDisk(ObdeTro.GlobalEntityEnum.MIP_FCC_SWITCH_OFF)));

                // The states 1, 0, 0 match what Stabilize sets after ground contact, on the same
                // three elements.
                speedBrake1.setState(1, true, "ExternalConnection", false);
                speedBrake2.setState(0, true, "ExternalConnection", false);
                speedBrake3.setState(0, true, "ExternalConnection", false);

                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// JObject.Parse rejects valid JSON that is not an object, so a line such as "[1]" also
        /// yields "No valid Json".
        /// </summary>
        private bool parseJSON(string receiveString, out JObject requestObject) {
            try {
                requestObject = JObject.Parse(receiveString);
                return true;
            } catch {
                requestObject = null;
                return false;
            }
        }
        /// <summary>
        /// Loops without sleeping and is paced only by the 100 ms clock check. While
        /// BitmapSite.sessionDisposed is false it calls PublishActivity without updating lastTime,
        /// so the check passes on every pass. Otherwise it refreshes the FSUIPC group and sends one
        /// snapshot. Any exception, such as a write to a closed peer, ends it; the finally then
        /// unlists and closes the client, which also makes the reader thread's next read fail.
        /// </summary>
        private void StartInfoConnection(object client) {
            TcpClient tcpClient = (TcpClient)client;
            StreamWriter writer = new StreamWriter(tcpClient.GetStream());

            try {
                DateTime lastTime = DateTime.MinValue;
                while (true) {
                    if (DateTime.Compare(DateTime.Now, lastTime.AddMilliseconds(100)) > 0) {
                        if (!BitmapSite.sessionDisposed) {
                            BitmapSite.PublishActivity();
                        } else {
                            // Refreshes the "P3D" offset group so the offset values read below are
                            // current.
                            FSUIPCConnection.Process("P3D");
                            lastTime = DateTime.Now;

                            double[] epr = PathTree.EditClient.ToggleResource(PathTree.EditClient.AttachMenu(1), PathTree.EditClient.SelectControl(0), true);
                            int flightPhase = 0;
                            // flightPhase is -1 when the offset reads 1 and 1 on the ground. It is
                            // 2 when epr[0] is NaN, when epr[1] is NaN with radio altitude above
                            // 10 and vertical speed above 0, or when |epr[0]| >= 2.5 or epr[1] >=
                            // 2.5. Otherwise it stays 0; for example, airborne with epr [1.0, 2.6]
                            // gives 2, and with [1.0, 1.0] gives 0.
                            if (flightPhaseOffset.IsConnected && flightPhaseOffset.Value == 1) {
                                flightPhase = -1;
                            }
                            else if (PathTree.EditClient.onGround)
                                flightPhase = 1;
                            else if (Double.IsNaN(epr[0]) || (Double.IsNaN(epr[1]) &&
                                (PathTree.EditClient.getRadioAlt > 10 && PathTree.EditClient.verticalSpeed > 0) || (Math.Abs(epr[0]) >= 2.5 || epr[1] >= 2.5)))
                                flightPhase = 2;

                            // "det" uses Math.Round, which rounds halves to even, so epr values
                            // 0.4 and 0.5 both round to 0 and give true.
                            JObject content = new JObject(
                                new JProperty("data", new JObject(
                                    new JProperty("connected", PathTree.EditClient.LoadDrive()),
                                    new JProperty("comActive", PathTree.EditClient.FormatTextFile),
                                    new JProperty("AOGActive", PathTree.EditClient.onGround),

                                    new JProperty("hasStressLock", flightPhaseOffset.IsConnected ? flightPhaseOffset.Value == 1 : false),
                                    new JProperty("Beta", PathTree.EditClient.DisposeMenuItem),
                                    new JProperty("Gamma", DateTime.Now),
                                    new JProperty("pitch", PathTree.EditClient.pitch),
                                    new JProperty("bank", PathTree.EditClient.bank),
                                    new JProperty("scaleX", PathTree.EditClient.SaveAssistant),
                                    new JProperty("IAS", PathTree.EditClient.airspeed),
                                    new JProperty("SetBaro", PathTree.EditClient.altitude),
                                    new JProperty("Pi", new JObject(
                                        new JProperty("on", PathTree.EditClient.heading),
                                        new JProperty("capLon", PathTree.EditClient.GenerateFile))),
                                    new JProperty("VerticalSpeed", PathTree.EditClient.verticalSpeed),
                                    new JProperty("epr", new JObject(
                                        new JProperty("eAd", epr[0]),
                                        new JProperty("epm", epr[1]))),
                                    new JProperty("det", Math.Round(epr[0]) == 0 && Math.Round(epr[1]) == 0),
                                    new JProperty("flightPhase", flightPhase),
                                    new JProperty("longitude", PathTree.EditClient.longitude),
                                    new JProperty("latitude", PathTree.EditClient.latitude),
                                    new JProperty("loadFlightplan", new JObject(
                                        new JProperty("bag", new JObject(
                                            new JProperty("Pi", PathTree.EditClient.ProcessDatabase),
                                            new JProperty("StdBaroCaptV2", PathTree.EditClient.EditMenuItem))),
                                        new JProperty("load", PathTree.EditClient.InsertDisk),
                                        new JProperty("crew", new JObject(
                                            new JProperty("pilots", !wingAngleOffset.IsConnected ? 0 : wingAngleOffset.Value),
                                            new JProperty("bag", !tailAngleOffset.IsConnected ? 0 : tailAngleOffset.Value),
                                            new JProperty("Passenger", !blockLevelOffset.IsConnected ? 0 : blockLevelOffset.Value))))))));
                            // Shares the per-client lock with AnswerRequest so the two writers
                            // never interleave lines.
                            lock (tcpClient) {
                                writer.WriteLine(content.ToString() + "\n");
                                writer.Flush();
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                return;
            } finally {
                // Runs on every exit path, so an ended status stream always unlists and closes its
                // client.
                lock (clients) {
                    if (clients.Contains(tcpClient)) {
                        bool b = clients.Remove(tcpClient);
                    }
                }
                tcpClient.Close();
            }
        }

        /// <summary>
        /// "on" in any letter case enables the value and anything else disables it; it is written
        /// only when it differs, and the handler always succeeds.
        /// </summary>
        private bool setConnect(Dictionary<string, string> currentMap, out string errorDetail) {
            bool state = currentMap["ConnectText"].ToLower() == "on";
            errorDetail = null;

            if (PathTree.EditClient.FormatTextFile != state) {
                PathTree.EditClient.FormatTextFile = state;
            }

            return true;
        }

        /// <summary>
        /// Copies each data property that converts to a string into the cleared map, then lists
        /// required keys that are missing. JSON null values convert to null and are skipped, so
        /// such a key counts as missing. Numbers and booleans are converted by invariant culture,
        /// so true becomes "True", which ToggleProject rejects as a Value.
        /// </summary>
        private bool checkJson(Dictionary<string, string> map, List<string> mapKeyList, JObject data, out string errorDetail) {
            map.Clear();
            List<string> missing = new List<string>();

            foreach (var element in data) {
                string skalar = element.Value.Value<string>();
                if (skalar != null) {
                    if (!map.ContainsKey(element.Key)) {
                        // The first occurrence of a key wins.
                        map[element.Key] = skalar;
                    }
                }

            }

            // Missing keys are quoted and joined in mapKeyList order, e.g. "'Translation',
            // 'Runway'".
            foreach (var key in mapKeyList) {
                if (!map.ContainsKey(key)) {
                    missing.Add(String.Format("'{0}'", key));
                }
            }

            if (missing.Count > 0) {
                errorDetail = String.Join(", ", missing);
                return false;
            }

            errorDetail = null;
            return true;
        }
    }
}

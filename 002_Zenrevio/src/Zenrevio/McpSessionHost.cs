/*
 * Serves one shared WCF endpoint through which cockpit clients push autopilot, navigation and
 * control values, and through which they query LNAV legs, ILS data and the client list. Nearly
 * every operation works the same way. It looks up a handler in Module1.Invoke by a fixed integer
 * key, casts it to one of the private delegate types at the end of the class, and calls it with
 * this instance first and then the caller's arguments. The handlers share the host's fields: the
 * client collection, the pending-call queue with its wake-up event, and the timestamps. A few
 * operations reach Aircraft.Instance or FlightProfile directly instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;
using ObdeTro;

namespace ZenreVio
{
    /// <summary>
    /// InstanceContextMode.Single makes WCF send every call from every client to this one object,
    /// so all instance fields are shared across sessions. AddressFilterMode.Any lets the endpoint
    /// accept messages whatever their To address.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any)]
    internal class McpSessionHost : IHostLifecycle, IMCP
    {

        private static McpSessionHost _instance;
        private List<string> _lines = new List<string>();
        /// <summary>
        /// Reads the count straight from _pendingCalls, so the value reflects whatever the queue
        /// holds at the moment it is read.
        /// </summary>
        public int QueuedCallCount => _pendingCalls.Count;
        public DateTime LastUpdateTime;
        public int SequenceNumber;

        /// <summary>
        /// Holds a client's callback channel together with its name and numeric id. As a struct it
        /// is copied on assignment, so changing a field of an element read from _clients leaves the
        /// stored entry unchanged.
        /// </summary>
        public struct ClientEntry
        {
            public IMCPCallback Callback;
            public string Name;
            public int Id;
            public ClientEntry(IMCPCallback callback, string name, int id)
            {
                Callback = callback;
                Name = name;
                Id = id;
            }
        }

        /// <summary>
        /// ObservableCollection raises CollectionChanged on every add and remove, so observers can
        /// follow the set of connected clients.
        /// </summary>
        private ObservableCollection<ClientEntry> _clients = new ObservableCollection<ClientEntry>();
        private int _nextClientId;
        private int _selectedMode;

        /// <summary>
        /// The value can be read publicly but set only inside this class. NoInlining keeps both
        /// accessors as real method calls.
        /// </summary>
        public int SelectedMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _selectedMode;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => _selectedMode = value;
        }

        private Queue<ClientCall> _pendingCalls = new Queue<ClientCall>();
        /// <summary>
        /// Starts unsignaled. Each Set releases at most one waiting thread and then resets itself,
        /// so a waiter wakes once per signal instead of the event staying open.
        /// </summary>
        private AutoResetEvent _callQueued = new AutoResetEvent(false);
        /// <summary>
        /// Like every forwarding member below, this fetches the delegate for its key, casts it and
        /// invokes it. A delegate of the wrong type makes the cast throw InvalidCastException. The
        /// catch rethrows with a bare throw, so callers see the original exception and stack.
        /// </summary>
        private void EnqueueCall(ClientCall call) { try { ((ClientActionHandler)Module1.Invoke.Invoke(2439))(this, call); } catch { throw; } }
        private void BroadcastCall(ClientCall call) { try { ((ClientReplyHandler)Module1.Invoke.Invoke(2440))(this, call); } catch { throw; } }
        private void ProcessQueue() { try { ((ResetHandler)Module1.Invoke.Invoke(2441))(this); } catch { throw; } }
        /// <summary>
        /// The factory is looked up again on every get, and nothing here caches the result, so the
        /// returned instance is whatever the handler supplies.
        /// </summary>
        public static McpSessionHost DefaultInstance { get { try { return ((InstanceFactory)Module1.Invoke.Invoke(2442))(); } catch { throw; } } }
        /// <summary>
        /// Starts at DateTime.MinValue, so until it is assigned, any comparison with a real time
        /// finds it older.
        /// </summary>
        public DateTime LastHeartbeat = DateTime.MinValue;
        /// <summary>
        /// Being private, the constructor cannot be called with new from outside the class. It
        /// subscribes to SettingsChanged so that each settings change reaches PushSetupItems
        /// through OnSettingsChanged.
        /// </summary>
        private McpSessionHost()
        {
            CockpitSettings.Instance.SettingsChanged += OnSettingsChanged;
        }
        public void StartSession()
        {
            try { ((StartHandler)Module1.Invoke.Invoke(2443))(this); } catch { throw; }
        }
        /// <summary>
        /// Both parameters are nullable and pass to the handler unchanged, so a null arrives as
        /// null, distinct from 0.0.
        /// </summary>
        public void SetYokeInput(double? pitch, double? bank)
        {
            try { ((SetDoublePairHandler)Module1.Invoke.Invoke(2444))(this, pitch, bank); } catch { throw; }
        }
        public void SetSpeedTarget(double? target)
        {
            try { ((SetDoubleHandler)Module1.Invoke.Invoke(2445))(this, target); } catch { throw; }
        }
        public void SetButtonStates(bool[] states)
        {
            try { ((SetButtonsHandler)Module1.Invoke.Invoke(2446))(this, states); } catch { throw; }
        }
        public void SetAutopilotFlag(bool value)
        {
            try { ((SetFlagHandler)Module1.Invoke.Invoke(2447))(this, value); } catch { throw; }
        }

        /// <summary>
        /// This method does not copy the two arrays, so the handler receives the caller's own array
        /// instances along with the nullable index and the timestamp.
        /// </summary>
        public void SetSpeedCurve(float[] speeds, float[] values, int? index, double timestamp)
        {
            try { ((SetCurveHandler)Module1.Invoke.Invoke(2448))(this, speeds, values, index, timestamp); } catch { throw; }
        }
        public void SetDualValues(double first, double second)
        {
            try { ((SetDualValueHandler)Module1.Invoke.Invoke(2449))(this, first, second); } catch { throw; }
        }
        public void SetModeIndex(int index)
        {
            try { ((SetModeHandler)Module1.Invoke.Invoke(2450))(this, index); } catch { throw; }
        }
        public void SetVnavOp(VNAVOP op)
        {
            try { ((SetVnavHandler)Module1.Invoke.Invoke(2451))(this, op); } catch { throw; }
        }
        public void SetIanData(IANData data)
        {
            try { ((SetIanHandler)Module1.Invoke.Invoke(2452))(this, data); } catch { throw; }
        }
        /// <summary>
        /// Private; within this class its only caller is OnSettingsChanged, which passes the
        /// item-to-value map taken from CockpitSettings.
        /// </summary>
        private void PushSetupItems(Dictionary<CockpitSetupItemsEnum, int> items)
        {
            try { ((SetupItemsHandler)Module1.Invoke.Invoke(2453))(this, items); } catch { throw; }
        }
        public void SetFirstIntValue(int value)
        {
            try { ((SetFirstIntHandler)Module1.Invoke.Invoke(2454))(this, value); } catch { throw; }
        }
        public void SetSecondIntValue(int value)
        {
            try { ((SetSecondIntHandler)Module1.Invoke.Invoke(2455))(this, value); } catch { throw; }
        }
        public void SetThirdIntValue(int value)
        {
            try { ((SetThirdIntHandler)Module1.Invoke.Invoke(2456))(this, value); } catch { throw; }
        }
        public void SetFirstDoubleValue(double value)
        {
            try { ((SetFirstDoubleHandler)Module1.Invoke.Invoke(2457))(this, value); } catch { throw; }
        }
        public void SetSecondDoubleValue(double value)
        {
            try { ((SetSecondDoubleHandler)Module1.Invoke.Invoke(2458))(this, value); } catch { throw; }
        }
        /// <summary>
        /// These parameterless commands forward only the host, so any state they need must come
        /// from the host's fields or from the handler itself.
        /// </summary>
        public void ResetAutopilot()
        {
            try { ((ResetAutopilotHandler)Module1.Invoke.Invoke(2459))(this); } catch { throw; }
        }
        public void ArmFlightMode()
        {
            try { ((ArmFlightModeHandler)Module1.Invoke.Invoke(2460))(this); } catch { throw; }
        }
        public void ToggleSpeedMode()
        {
            try { ((ToggleSpeedModeHandler)Module1.Invoke.Invoke(2461))(this); } catch { throw; }
        }
        public void SetDualFlags(bool first, bool second)
        {
            try { ((SetDualFlagsHandler)Module1.Invoke.Invoke(2462))(this, first, second); } catch { throw; }
        }
        public void SetFlagY(bool value)
        {
            try { ((SetFlagYHandler)Module1.Invoke.Invoke(2463))(this, value); } catch { throw; }
        }
        public void SetPairFlagsZ(bool first, bool second)
        {
            try { ((SetPairFlagsHandler)Module1.Invoke.Invoke(2464))(this, first, second); } catch { throw; }
        }
        public void SetLnavLegs(LNAVLeg[] legs, bool hold)
        {
            try { ((SetLnavLegsHandler)Module1.Invoke.Invoke(2465))(this, legs, hold); } catch { throw; }
        }
        public void EngageLnav()
        {
            try { ((EngageLnavHandler)Module1.Invoke.Invoke(2466))(this); } catch { throw; }
        }
        public void DisengageLnav()
        {
            try { ((DisengageLnavHandler)Module1.Invoke.Invoke(2467))(this); } catch { throw; }
        }
        public void SetTripleFlags(bool first, bool second, bool third)
        {
            try { ((SetTripleFlagsHandler)Module1.Invoke.Invoke(2468))(this, first, second, third); } catch { throw; }
        }
        /// <summary>
        /// Being internal, this method and the two after it cannot implicitly implement an
        /// interface member. They are reachable only from code in this assembly, not through the
        /// IMCP contract.
        /// </summary>
        internal void SetFlagR(bool value)
        {
            try { ((SetFlagRHandler)Module1.Invoke.Invoke(2469))(this, value); } catch { throw; }
        }
        internal void ApDisconnect()
        {
            try { ((ApDisconnectHandler)Module1.Invoke.Invoke(2470))(this); } catch { throw; }
        }
        internal void ToggleHeading()
        {
            try { ((ToggleHeadingHandler)Module1.Invoke.Invoke(2471))(this); } catch { throw; }
        }
        public void SetStringValue(string text)
        {
            try { ((SetStringHandler)Module1.Invoke.Invoke(2472))(this, text); } catch { throw; }
        }
        public void setFD(double pitch, double bank)
        {
            try { ((SetFdHandler)Module1.Invoke.Invoke(2473))(this, pitch, bank); } catch { throw; }
        }
        /// <summary>
        /// The byte result comes entirely from the handler and is returned unchanged.
        /// </summary>
        public byte guard()
        {
            try { return ((GuardHandler)Module1.Invoke.Invoke(2474))(this); } catch { throw; }
        }
        /// <summary>
        /// The delegate declares the same out parameter, so whatever session the handler assigns
        /// flows back to the caller alongside the bool result.
        /// </summary>
        public bool subscribe(int protocol, out ISimulatorSession simulator)
        {
            try { return ((SubscribeHandler)Module1.Invoke.Invoke(2475))(this, protocol, out simulator); } catch { throw; }
        }
        /// <summary>
        /// The three arrays and navSource are passed straight through, so the handler depends on
        /// matching array lengths and index meanings between caller and handler.
        /// </summary>
        public void setFlightModes(NavModeEnum[] modes, string[] afdsStatus, bool[] boolData, int navSource)
        {
            try { ((SetFlightModesHandler)Module1.Invoke.Invoke(2476))(this, modes, afdsStatus, boolData, navSource); } catch { throw; }
        }
        public void setEfis(EFIS[] efis)
        {
            try { ((SetEfisHandler)Module1.Invoke.Invoke(2477))(this, efis); } catch { throw; }
        }

        /// <summary>
        /// Answered here without a handler by reading legs from the guidance object. If
        /// Aircraft.Instance, NavDisplay or Guidance is null, the call throws
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LNAVLeg[] LNAVLegComplete()
        {
            return Aircraft.Instance.NavDisplay.Guidance.GetLnavLegs();
        }
        public void mipPassThrough(string[] lines)
        {
            // The array of lines is forwarded as the same instance, without copying or checking.
            try { ((MipPassThroughHandler)Module1.Invoke.Invoke(2478))(this, lines); } catch { throw; }
        }

        public void setParkingBrake(bool state)
        {
            try { ((SetParkingBrakeHandler)Module1.Invoke.Invoke(2479))(this, state); } catch { throw; }
        }

        public void setFlap(int flap)
        {
            try { ((SetFlapHandler)Module1.Invoke.Invoke(2480))(this, flap); } catch { throw; }
        }
        public void setSpoiler(float spoiler, bool arm)
        {
            try { ((SetSpoilerHandler)Module1.Invoke.Invoke(2481))(this, spoiler, arm); } catch { throw; }
        }
        public void pushMinReset(int efis)
        {
            try { ((PushMinResetHandler)Module1.Invoke.Invoke(2482))(this, efis); } catch { throw; }
        }
        /// <summary>
        /// The holdForIntercept value and the bool result are both produced by the handler.
        /// </summary>
        public bool requestLNAV(out bool holdForIntercept)
        {
            try { return ((RequestLnavHandler)Module1.Invoke.Invoke(2483))(this, out holdForIntercept); } catch { throw; }
        }
        /// <summary>
        /// The nine values are forwarded positionally. The order of parameters in SetMcpDataHandler
        /// must match this signature, or values land in the wrong slots even though the call still
        /// compiles.
        /// </summary>
        public void setMCPData(int heading, int speed, int alt, int vs, int bankLimit, int course1, int course2, bool iasWarningA, bool iasWarningB)
        {
            try { ((SetMcpDataHandler)Module1.Invoke.Invoke(2484))(this, heading, speed, alt, vs, bankLimit, course1, course2, iasWarningA, iasWarningB); } catch { throw; }
        }

        public void altIntervention(int alt)
        {
            try { ((AltInterventionHandler)Module1.Invoke.Invoke(2485))(this, alt); } catch { throw; }
        }

        /// <summary>
        /// FlightProfile.GlideAngle is static, so a value set by any client applies process-wide
        /// rather than per session.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setGlideAngle(float angle)
        {
            FlightProfile.GlideAngle = angle;
        }
        /// <summary>
        /// Goes straight to the WeatherRadar object on Aircraft.Instance rather than through a
        /// handler. It therefore needs that object to exist when a client calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void atDisconnectAck()
        {
            Aircraft.Instance.WeatherRadar.AcknowledgeAutothrottleDisconnect();
        }

        /// <summary>
        /// Like atDisconnectAck, this acts directly on Aircraft.Instance.WeatherRadar with no
        /// handler in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void atDisconnect()
        {
            Aircraft.Instance.WeatherRadar.DisconnectAutothrottle();
        }

        /// <summary>
        /// The three dictionaries are forwarded by reference, so any later change the caller makes
        /// to them is visible to whatever the handler keeps.
        /// </summary>
        public void pushCLState(Dictionary<string, object> pitchState, Dictionary<string, object> rollState, Dictionary<string, object> rudderState)
        {
            try { ((PushClStateHandler)Module1.Invoke.Invoke(2486))(this, pitchState, rollState, rudderState); } catch { throw; }
        }

        public void pushCLAxes(double elevatorTrim, double elevator, double aileronTrim, double aileron)
        {
            try { ((PushClAxesHandler)Module1.Invoke.Invoke(2487))(this, elevatorTrim, elevator, aileronTrim, aileron); } catch { throw; }
        }
        /// <summary>
        /// Acts immediately on the guidance object of Aircraft.Instance.NavDisplay; no handler is
        /// involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void togaPressed()
        {
            Aircraft.Instance.NavDisplay.Guidance.PressToga();
        }
        public void pushMCPDisplayInhibit(bool[] inhibit)
        {
            try { ((PushMcpInhibitHandler)Module1.Invoke.Invoke(2488))(this, inhibit); } catch { throw; }
        }

        /// <summary>
        /// The handler's sequence is returned as is. This method neither copies nor enumerates it,
        /// so any deferred work runs when the caller iterates.
        /// </summary>
        public IEnumerable<PackageInfo> GetClients()
        {
            try { return ((GetClientsHandler)Module1.Invoke.Invoke(2489))(this); } catch { throw; }
        }
        /// <summary>
        /// All three out values are assigned by the handler, because the delegate declares them as
        /// out too.
        /// </summary>
        public void getILSData(int nav, out double lat, out double lon, out double trueCourse)
        {
            try { ((GetIlsDataHandler)Module1.Invoke.Invoke(2490))(this, nav, out lat, out lon, out trueCourse); } catch { throw; }
        }

        /// <summary>
        /// Runs on each SettingsChanged event and forwards the map from
        /// CockpitSettings.Instance.GetValuesByItem through PushSetupItems.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSettingsChanged()
        {
            PushSetupItems(CockpitSettings.Instance.GetValuesByItem());
        }

        /// <summary>
        /// A unit of work applied to one client's callback. EnqueueCall and BroadcastCall take one,
        /// leaving their handlers to decide which clients receive it and when.
        /// </summary>
        private delegate void ClientCall(IMCPCallback client);
        /// <summary>
        /// Each delegate type below mirrors the method it serves, with the host added as the first
        /// parameter. Changing a method's signature means changing its delegate to match, or the
        /// cast in that method fails at run time.
        /// </summary>
        private delegate void ClientActionHandler(McpSessionHost host, ClientCall call);
        private delegate void ClientReplyHandler(McpSessionHost host, ClientCall call);
        private delegate void ResetHandler(McpSessionHost host);
        private delegate McpSessionHost InstanceFactory();
        private delegate void StartHandler(McpSessionHost host);
        private delegate void SetDoublePairHandler(McpSessionHost host, double? first, double? second);
        private delegate void SetDoubleHandler(McpSessionHost host, double? value);
        private delegate void SetButtonsHandler(McpSessionHost host, bool[] states);
        private delegate void SetFlagHandler(McpSessionHost host, bool value);
        private delegate void SetCurveHandler(McpSessionHost host, float[] speeds, float[] values, int? index, double timestamp);
        private delegate void SetDualValueHandler(McpSessionHost host, double first, double second);
        private delegate void SetModeHandler(McpSessionHost host, int index);
        private delegate void SetVnavHandler(McpSessionHost host, VNAVOP op);
        private delegate void SetIanHandler(McpSessionHost host, IANData data);
        private delegate void SetupItemsHandler(McpSessionHost host, Dictionary<CockpitSetupItemsEnum, int> items);
        private delegate void SetFirstIntHandler(McpSessionHost host, int value);
        private delegate void SetSecondIntHandler(McpSessionHost host, int value);
        private delegate void SetThirdIntHandler(McpSessionHost host, int value);
        private delegate void SetFirstDoubleHandler(McpSessionHost host, double value);
        private delegate void SetSecondDoubleHandler(McpSessionHost host, double value);
        private delegate void ResetAutopilotHandler(McpSessionHost host);
        private delegate void ArmFlightModeHandler(McpSessionHost host);
        private delegate void ToggleSpeedModeHandler(McpSessionHost host);
        private delegate void SetDualFlagsHandler(McpSessionHost host, bool first, bool second);
        private delegate void SetFlagYHandler(McpSessionHost host, bool value);
        private delegate void SetPairFlagsHandler(McpSessionHost host, bool first, bool second);
        private delegate void SetLnavLegsHandler(McpSessionHost host, LNAVLeg[] legs, bool hold);
        private delegate void EngageLnavHandler(McpSessionHost host);
        private delegate void DisengageLnavHandler(McpSessionHost host);
        private delegate void SetTripleFlagsHandler(McpSessionHost host, bool first, bool second, bool third);
        private delegate void SetFlagRHandler(McpSessionHost host, bool value);
        private delegate void ApDisconnectHandler(McpSessionHost host);
        private delegate void ToggleHeadingHandler(McpSessionHost host);
        private delegate void SetStringHandler(McpSessionHost host, string text);
        private delegate void SetFdHandler(McpSessionHost host, double pitch, double bank);
        private delegate byte GuardHandler(McpSessionHost host);
        /// <summary>
        /// The out modifier here has to match the subscribe method so the handler can assign the
        /// session the caller receives.
        /// </summary>
        private delegate bool SubscribeHandler(McpSessionHost host, int protocol, out ISimulatorSession simulator);
        private delegate void SetFlightModesHandler(McpSessionHost host, NavModeEnum[] modes, string[] afdsStatus, bool[] boolData, int navSource);
        private delegate void SetEfisHandler(McpSessionHost host, EFIS[] efis);
        private delegate void MipPassThroughHandler(McpSessionHost host, string[] lines);
        private delegate void SetParkingBrakeHandler(McpSessionHost host, bool state);
        private delegate void SetFlapHandler(McpSessionHost host, int flap);
        private delegate void SetSpoilerHandler(McpSessionHost host, float spoiler, bool arm);
        private delegate void PushMinResetHandler(McpSessionHost host, int efis);
        /// <summary>
        /// As with subscribe, the out flag lets the handler set holdForIntercept in the caller's
        /// variable.
        /// </summary>
        private delegate bool RequestLnavHandler(McpSessionHost host, out bool holdForIntercept);
        private delegate void SetMcpDataHandler(McpSessionHost host, int heading, int speed, int alt, int vs, int bankLimit, int course1, int course2, bool iasWarningA, bool iasWarningB);
        private delegate void AltInterventionHandler(McpSessionHost host, int alt);
        private delegate void PushClStateHandler(McpSessionHost host, Dictionary<string, object> pitchState, Dictionary<string, object> rollState, Dictionary<string, object> rudderState);
        private delegate void PushClAxesHandler(McpSessionHost host, double elevatorTrim, double elevator, double aileronTrim, double aileron);
        private delegate void PushMcpInhibitHandler(McpSessionHost host, bool[] inhibit);
        private delegate IEnumerable<PackageInfo> GetClientsHandler(McpSessionHost host);
        /// <summary>
        /// The out modifiers on lat, lon and trueCourse carry the handler's results back through
        /// getILSData to the caller.
        /// </summary>
        private delegate void GetIlsDataHandler(McpSessionHost host, int nav, out double lat, out double lon, out double trueCourse);
    }
}

/*
 * Wraps a client object whose methods, event accessors and IsRunning setter hand their work to
 * delegates fetched from Module1.Invoke.Invoke by a numeric key. Each fetched delegate is cast to
 * the private invoker type matching the member's signature and called with this first, then the
 * caller's arguments in order. The constructor builds a background thread bound to RequestLoop
 * before passing the panel to Initialize. Outside the constructor, the only logic run in this
 * class itself is the IsRunning getter, which reads active directly, and resync, which clears
 * IsRunning through the forwarded setter.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ObdeTro;


namespace FlightDataBridge
{
    class FlightDataClient
    {
        string apText;
        IMCP proxy;
        Boolean active;
        /// <summary>
        /// Readonly, so it can only be assigned in the constructor; it is bound there to
        /// RequestLoop.
        /// </summary>
        private readonly Thread readerThread;
        internal McpPanelCallback Snapshot;
        /// <summary>
        /// Static, so one value is shared by every FlightDataClient instance.
        /// </summary>
        public static string DefaultEndpoint;
        internal Boolean IsConnected;
        /// <summary>
        /// The StatusChanged accessors below pass subscribers to fetched delegates rather than
        /// combining them into this field themselves.
        /// </summary>
        private StatusChangedHandler statusChanged;

        public delegate void StatusChangedHandler();

        public event StatusChangedHandler StatusChanged
        {
            // A null subscriber is passed to the fetched delegate unchanged; nothing here checks
            // for it.
            add { ((AddStatusChangedInvoker)Module1.Invoke.Invoke(401))(this, value); }
            remove { ((RemoveStatusChangedInvoker)Module1.Invoke.Invoke(402))(this, value); }
        }

        public Boolean IsRunning
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return active; }
            private set { ((SetRunningInvoker)Module1.Invoke.Invoke(403))(this, value); }
        }

        /// <summary>
        /// Readonly fixes the list reference, not its contents; the list itself can still be filled
        /// and cleared.
        /// </summary>
        readonly List<string> valueBuffer = new List<string>();
        /// <summary>
        /// Starts at 2 for every new instance; as a byte it can only hold 0 to 255.
        /// </summary>
        internal byte reTX = 2;

        public FlightDataClient(ControlPanel panel)
        {


            // Created here because readerThread is readonly and cannot be assigned later.
            readerThread = new Thread(RequestLoop);
            // A background thread does not keep the process alive once all foreground threads have
            // ended.
            readerThread.IsBackground = true;
            // Runs after the thread object exists, so the forwarded initialization never sees a
            // null readerThread.
            Initialize(panel);
        }

        public void ApplySnapshot(McpPanelCallback callback)
        {
            ((ApplySnapshotInvoker)Module1.Invoke.Invoke(404))(this, callback);
        }

        public void Initialize(ControlPanel panel)
        {
            ((InitializeInvoker)Module1.Invoke.Invoke(405))(this, panel);
        }
        /// <summary>
        /// Entry point of readerThread; the loop body is whatever delegate is fetched for this key.
        /// </summary>
        private void RequestLoop()
        {
            ((RunInvoker)Module1.Invoke.Invoke(406))(this);
        }


        private void requestloop()
        {
            ((PauseInvoker)Module1.Invoke.Invoke(407))(this);
        }

        internal void reConnect()
        {
            ((RefreshInvoker)Module1.Invoke.Invoke(408))(this);
        }


        private void watchdog()
        {
            ((DisconnectInvoker)Module1.Invoke.Invoke(409))(this);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void resync(Object sender, EventArgs args)
        {
            // Goes through the private setter, and so through the fetched delegate, rather than
            // writing active directly.
            IsRunning = false;
        }

        public void SetNavPosition(double analog0, double analog1)
        {
            ((SetNavPositionInvoker)Module1.Invoke.Invoke(410))(this, analog0, analog1);
        }

        public void SetNavModes(NavModeEnum[] navmodes, String[] f04s, bool[] overrides, Int32 speed)
        {
            ((SetNavModesInvoker)Module1.Invoke.Invoke(411))(this, navmodes, f04s, overrides, speed);
        }

        public void FlushCommands()
        {
            ((FlushCommandsInvoker)Module1.Invoke.Invoke(412))(this);
        }

        public void SetAutopilot(Int32 p, Int32 p_2, Int32 p_3, Int32 p_4, Int32 p_5, Int32 p_6, Int32 p_7, Boolean p_8, Boolean p_9)
        {
            ((SetAutopilotInvoker)Module1.Invoke.Invoke(413))(this, p, p_2, p_3, p_4, p_5, p_6, p_7, p_8, p_9);
        }

        public void SetMode(string mode)
        {
            ((SetModeInvoker)Module1.Invoke.Invoke(414))(this, mode);
        }

        public void SetEfisData(EFIS[] eFIS)
        {
            ((SetEfisDataInvoker)Module1.Invoke.Invoke(415))(this, eFIS);
        }

        public void SetBrightness(int i)
        {
            ((SetBrightnessInvoker)Module1.Invoke.Invoke(416))(this, i);
        }

        public void ResetAlerts()
        {
            ((ResetAlertsInvoker)Module1.Invoke.Invoke(417))(this);
        }

        public void ToggleDisplay()
        {
            ((ToggleDisplayInvoker)Module1.Invoke.Invoke(418))(this);
        }


        /// <summary>
        /// The invoker declares these as out parameters, so C# requires the delegate to assign all
        /// three before returning.
        /// </summary>
        public void ReadNavigationData(int i, out double p, out double p_3, out double p_4)
        {
            ((ReadNavigationDataInvoker)Module1.Invoke.Invoke(419))(this, i, out p, out p_3, out p_4);
        }


        public void SetPowered(bool powered)
        {
            ((SetPoweredInvoker)Module1.Invoke.Invoke(420))(this, powered);
        }

        public void SetRange(Int32 range)
        {
            ((SetRangeInvoker)Module1.Invoke.Invoke(421))(this, range);
        }

        public void SetTrim(float p, bool p_3)
        {
            ((SetTrimInvoker)Module1.Invoke.Invoke(422))(this, p, p_3);
        }

        public LNAVLeg[] GetLnavLegs()
        {
            return
                ((GetLnavLegsInvoker)Module1.Invoke.Invoke(423))(
                    this);

        }

        public void SelectLeg(Int32 leg)
        {
            ((SelectLegInvoker)Module1.Invoke.Invoke(424))(this, leg);
        }

        /// <summary>
        /// Returns the delegate's Boolean result and passes the out flag through from the same
        /// call.
        /// </summary>
        public Boolean TryReadFlag(out bool p)
        {
            return ((TryReadFlagInvoker)Module1.Invoke.Invoke(425))(this, out p);
        }


        public void SendConfiguration(Dictionary<String, Object> D, Dictionary<string, object> charthotkey, Dictionary<string, object> chartpaths)
        {
            ((SendConfigurationInvoker)Module1.Invoke.Invoke(426))(this, D, charthotkey, chartpaths);
        }

        public void SetViewport(double p, double time, double p_4, double p_5)
        {
            ((SetViewportInvoker)Module1.Invoke.Invoke(427))(this, p, time, p_4, p_5);
        }

        internal void Reset()
        {
            ((ResetInvoker)Module1.Invoke.Invoke(428))(this);
        }

        /// <summary>
        /// Each invoker takes the owning instance as p0, followed by the public method's parameters
        /// in the same order. If the object fetched for a key is not of the type named in the cast,
        /// the cast throws InvalidCastException at the call.
        /// </summary>
        private delegate void SetViewportInvoker(FlightDataClient p0, double p1, double p2, double p3, double p4);
        private delegate void ResetInvoker(FlightDataClient p0);
        private delegate void AddStatusChangedInvoker(FlightDataClient p0, StatusChangedHandler p1);
        private delegate void RemoveStatusChangedInvoker(FlightDataClient p0, StatusChangedHandler p1);
        private delegate void SetRunningInvoker(FlightDataClient p0, bool p1);
        private delegate void ApplySnapshotInvoker(FlightDataClient p0, McpPanelCallback p1);
        private delegate void InitializeInvoker(FlightDataClient p0, ControlPanel p1);
        private delegate void RunInvoker(FlightDataClient p0);
        private delegate void PauseInvoker(FlightDataClient p0);
        private delegate void RefreshInvoker(FlightDataClient p0);
        private delegate void DisconnectInvoker(FlightDataClient p0);
        private delegate void SetNavPositionInvoker(FlightDataClient p0, double p1, double p2);
        private delegate void SetNavModesInvoker(FlightDataClient p0, NavModeEnum[] p1, string[] p2, bool[] p3, int p4);
        private delegate void FlushCommandsInvoker(FlightDataClient p0);
        private delegate void SetAutopilotInvoker(FlightDataClient p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, bool p8, bool p9);
        private delegate void SetModeInvoker(FlightDataClient p0, string p1);
        private delegate void SetEfisDataInvoker(FlightDataClient p0, EFIS[] p1);
        private delegate void SetBrightnessInvoker(FlightDataClient p0, int p1);
        private delegate void ResetAlertsInvoker(FlightDataClient p0);
        private delegate void ToggleDisplayInvoker(FlightDataClient p0);
        private delegate void ReadNavigationDataInvoker(FlightDataClient p0, int p1, out double p2, out double p3, out double p4);
        private delegate void SetPoweredInvoker(FlightDataClient p0, bool p1);
        private delegate void SetRangeInvoker(FlightDataClient p0, int p1);
        private delegate void SetTrimInvoker(FlightDataClient p0, float p1, bool p2);
        private delegate LNAVLeg[] GetLnavLegsInvoker(FlightDataClient p0);
        private delegate void SelectLegInvoker(FlightDataClient p0, int p1);
        private delegate bool TryReadFlagInvoker(FlightDataClient p0, out bool p1);
        private delegate void SendConfigurationInvoker(FlightDataClient p0, Dictionary<string, object> p1, Dictionary<string, object> p2, Dictionary<string, object> p3);
    }
}

/*
 * Connects the main instrument panel's autobrake controls to an Aircraft. The constructor builds a
 * six-position selector switch, a reset gate and a yellow disarm lamp. Each of these controls gets
 * a callback on a shared closure that holds the aircraft and this controller. All behaviour (the
 * switch handler, reset query, lamp state, on/off switch read, rate setting and close) runs
 * through a delegate fetched by number from Module1.Invoke. Each such delegate is called with the
 * controller or closure as its first argument.
 */
using System;
using ObdeTro;
using BeldaLor;
using CyvoTor;

namespace AlteLin
{
    internal class AutobrakeController : Element
    {
        /// <summary>
        /// Not cached: every read fetches delegate 1036 and calls it with this controller.
        /// </summary>
        private bool autobrakeOnOffSwitchPressed { get { return ((BoolGetterDelegate)Module1.Invoke.Invoke(1036))(this); } }

        private double[] autobrakeRates = { 2.036818638528450000, 2.2740617185843197, 3.066933812037090000, 4.764700743700485000};

        public bool IsDisarmed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return autobrakeArmedState; }
        }

        public AutobrakeController(Aircraft aircraft)
        {
            // The closure carries both the aircraft and this controller to the panel callbacks,
            // and its fields are filled before any control is created.
            AutobrakeClosure closure = new AutobrakeClosure();
            closure.state = aircraft;
            closure.owner = this;
            dataSource = closure.state;

            autobrakeSwitch = new MultiStateSwitch("Autobrake",
                EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_AUTOBRAKE),
                ElementCategory.MainInstrumentPanel,
                new MultiStateSwitch.StateChangedHandler(closure.ApplyValues),
                new string[] { "Off", "RTO", "1", "2", "3", "Max" });

            new GateElement("Autobrake reset",
                ElementCategory.MainInstrumentPanel,
                EntityResolver.ToEntityId(GlobalEntityEnum.B_MIP_AUTOBRAKE_RESET),
                new GateElement.GateStateQuery(closure.CheckReleased));

            // The lamp takes its state from the closure and uses the active mode's indicator at
            // index 4. BindEntity also ties it to the S_MIP_AUTOBRAKE_DISARM_PTT entity, passing
            // false.
            new IndicatorLamp("Autobrake disarm", "AUTOBRAKE DISARM",
                EntityResolver.ToEntityId(GlobalEntityEnum.I_MIP_AUTOBRAKE_DISARM),
                ElementCategory.MainInstrumentPanel,
                closure.state.ActiveMode.Indicators[4],
                new IndicatorLamp.IndicatorStateGetter(closure.GetIndicatorState),
                IndicatorColor.YELLOW)
                .BindEntity(EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_AUTOBRAKE_DISARM_PTT), false);
        }

        /// <summary>
        /// The rate arrives as a string and pttOverride defaults to true. Both go, with this
        /// controller, to delegate 1037.
        /// </summary>
        public void setAutobrakeDecelRate(string decelRate, bool pttOverride = true)
        {
            ((MessageSenderDelegate)Module1.Invoke.Invoke(1037))(this, decelRate, pttOverride);
        }

        public override void OnClose()
        {
            ((UpdateActionDelegate)Module1.Invoke.Invoke(1038))(this);
        }

        //AUTOBRAKE
        private Aircraft dataSource;
        private MultiStateSwitch autobrakeSwitch = null;
        private DateTime rtoTransitionStart = DateTime.MinValue;
        internal bool IsEngaged;
        private bool autobrakeArmedState;
        private double currentDecelRate;

        /// <summary>
        /// Each method passes this closure, not the controller, to its numbered delegate, so the
        /// handler reaches the controller only through owner.
        /// </summary>
        private sealed class AutobrakeClosure
        {
            public Aircraft state;
            public AutobrakeController owner;

            /// <summary>
            /// Receives the switch's new and previous positions as ints.
            /// </summary>
            internal void ApplyValues(int value, int previous)
            {
                ((SetValuesDelegate)Module1.Invoke.Invoke(1039))(this, value, previous);
            }

            internal bool CheckReleased()
            {
                return ((CheckReleasedDelegate)Module1.Invoke.Invoke(1040))(this);
            }

            internal IndicatorState GetIndicatorState()
            {
                return ((GetIndicatorStateDelegate)Module1.Invoke.Invoke(1041))(this);
            }

            private delegate void SetValuesDelegate(AutobrakeClosure closure, int value, int previous);
            private delegate bool CheckReleasedDelegate(AutobrakeClosure closure);
            private delegate IndicatorState GetIndicatorStateDelegate(AutobrakeClosure closure);
        }

        private delegate bool BoolGetterDelegate(AutobrakeController controller);
        private delegate void MessageSenderDelegate(AutobrakeController controller, string decelRate, bool pttOverride = true);
        private delegate void UpdateActionDelegate(AutobrakeController controller);
    }
}

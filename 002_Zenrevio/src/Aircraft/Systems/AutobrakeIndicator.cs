/*
 * Wires the autobrake controls on the main panel to one aircraft bridge. The constructor creates a
 * six-position selector, a reset annunciator and a yellow disarm indicator. Each control is given
 * a callback on a private scope object, so control events and state queries are handled there. The
 * scope holds both the bridge and this indicator.
 */
namespace Aircraft_Systems
{
    internal partial class AutobrakeIndicator : EntityBinding
    {
        private AircraftBridge _aircraft;
        private MultiStateSwitch _selector;
        private System.DateTime _lastChange;
        internal bool Armed;
        private bool _isEnabled;
        /// <summary>
        /// Four rate entries are kept per instance. The selector has six positions, so this
        /// constructor does not map positions onto entries.
        /// </summary>
        private double[] _decelerationRates;
        private double _currentRate;

        public bool IsEnabled
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _isEnabled;
            }
        }
        public AutobrakeIndicator(AircraftBridge aircraft)
        {
            // DateTime.MinValue is earlier than any real timestamp, so no change has been recorded
            // yet.
            _lastChange = System.DateTime.MinValue;
            _decelerationRates = new double[]
            {
                2.03681863852845,
                2.2740617185843197,
                3.06693381203709,
                4.764700743700485,
            };
            // The scope is built first so that its methods can be passed as callbacks to the
            // controls below. _aircraft is read back from it, so both refer to the same bridge.
            AutobrakeIndicator.AutobrakeScope scope =
                new AutobrakeIndicator.AutobrakeScope();
            scope.Data = aircraft;
            scope.Owner = this;
            _aircraft = scope.Data;
            // Labels are listed in switch order from Off to Max. Each change is routed to the
            // scope's SetMode.
            _selector = new MultiStateSwitch(
                "Autobrake",
                EntityLookup.Get(
                    ObdeTro.GlobalEntityEnum.S_MIP_AUTOBRAKE
                ),
                ControlGroups.MainPanel,
                new MultiStateSwitch.ChangeCallback(
                    scope.SetMode
                ),
                new string[] { "Off", "RTO", "1", "2", "3", "Max" }
            );
            // No reference to the annunciator is kept here. Its lit state comes from the scope's
            // IsResetActive callback.
            new Annunciator(
                "Autobrake reset",
                ControlGroups.MainPanel,
                EntityLookup.Get(
                    ObdeTro.GlobalEntityEnum.B_MIP_AUTOBRAKE_RESET
                ),
                new Annunciator.StateCallback(
                    scope.IsResetActive
                )
            );
            // The disarm indicator takes its state from GetIndicatorState. BindSwitch then
            // attaches the push-to-talk entity with the flag set to false.
            new DisarmSwitch(
                "Autobrake disarm",
                "AUTOBRAKE DISARM",
                EntityLookup.Get(
                    ObdeTro.GlobalEntityEnum.I_MIP_AUTOBRAKE_DISARM
                ),
                ControlGroups.MainPanel,
                scope.Data.DataRefs.Values[
                    4
                ],
                new DisarmSwitch.DisarmStateHandler(
                    scope.GetIndicatorState
                ),
                BeldaLor.IndicatorColor.YELLOW
            ).BindSwitch(
                EntityLookup.Get(
                    ObdeTro.GlobalEntityEnum.S_MIP_AUTOBRAKE_DISARM_PTT
                ),
                false
            );
        }

        private sealed partial class AutobrakeScope
        {
            /// <summary>
            /// Both fields are set in the constructor before any callback is created.
            /// </summary>
            public AircraftBridge Data;
            public AutobrakeIndicator Owner;

            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.NoInlining
            )]
            public AutobrakeScope() { }
        }
    }
}

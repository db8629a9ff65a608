/*
 * Sets up the lighting section of an overhead panel. The constructor creates the switches, one
 * indicator lamp, a set of gates and an analog value. Each one gets a label, an entity id from
 * EntityResolver.ToEntityId over an ObdeTro.GlobalEntityEnum value, and
 * ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj. Gate queries and the lamp's state getter are
 * delegates bound to one LightingContext, and switch change handlers are bound to one LightGroup,
 * so these two objects carry the shared state for every element built here.
 * IndicatorBus._40XkKNBPH7Nc2D7fXokC3ZUeZMj pairs a switch with an AircraftPhase and a state
 * index.
 */
namespace AlteLin
{
    partial class OverheadLightsPanel : LabeledItem
    {
        /// <summary>
        /// Holds the same Aircraft passed to the constructor, copied from context.systems after the
        /// context is filled.
        /// </summary>
        private Aircraft systems;
        /// <summary>
        /// Has three states, Off=0, Armed=1 and On=2; the constructor pairs index 0 with
        /// ColdAndDark and index 1 with Ready.
        /// </summary>
        private MultiStateSwitch emergencyExitSwitch;
        /// <summary>
        /// Readonly, so it can only be assigned in the constructor; it is the one switch here given
        /// three phase entries.
        /// </summary>
        private readonly OverheadLightSwitch antiCollisionLight;

        /// <summary>
        /// Reports the state of IsBacklightAvailable, which reads a flag from the aircraft's
        /// ActiveMode on each query.
        /// </summary>
        internal GateElement OverheadBacklightMaster;
        /// <summary>
        /// Created last in the constructor and refreshed once with Refresh7 right after
        /// construction.
        /// </summary>
        internal AnalogValueElement PanelLights;

        private MultiStateSwitch lightTestSwitch;
        private MultiStateSwitch domeLightSwitch;

        /// <summary>
        /// Has ten members with default values from Taxi=0 to LandingRight=9, so reordering them
        /// changes every numeric value after the moved member.
        /// </summary>
        public enum LightType
        {
            Taxi,
            Logo,
            Wing,
            Runway,
            Strobe,
            Nav,
            Beacon,
            Cabin,
            LandingLeft,
            LandingRight
        }

        /// <summary>
        /// Follows owner.IsPowered through LightingContext.IsPoweredForGate, and its StateChanged
        /// event is handled by LightingContext.OnGateActivated.
        /// </summary>
        public GateElement EmergencyExitGate;

        /// <summary>
        /// The base constructor receives "Lighting" as the label of this panel item.
        /// </summary>
        public OverheadLightsPanel(Aircraft aircraft) : base("Lighting")
        {
            // owner and systems are set here, before any delegate is bound to the context, so
            // every later query or handler sees a filled context.
            LightingContext context = new LightingContext();
            context.systems = aircraft;
            context.owner = this;
            // Keeps references to some of the switches and the test flag that the change handlers
            // bound below work on.
            LightGroup lights = new LightGroup();
            systems = context.systems;

            // The last argument is an element of ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU at index
            // 0 or 1. The two IndicatorBus calls pair ColdAndDark with state 0 and Ready with
            // state 1.
            lights.strobeLightLeft = new OverheadLightSwitch("Lights Position", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_POSITION, 2, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[0]);
            IndicatorBus._40XkKNBPH7Nc2D7fXokC3ZUeZMj(AircraftPhase.ColdAndDark, lights.strobeLightLeft, 0);
            IndicatorBus._40XkKNBPH7Nc2D7fXokC3ZUeZMj(AircraftPhase.Ready, lights.strobeLightLeft, 1);

            lights.strobeLightRight = new OverheadLightSwitch("Lights Strobe", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_STROBE, 2, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[0]);
            IndicatorBus._40XkKNBPH7Nc2D7fXokC3ZUeZMj(AircraftPhase.ColdAndDark, lights.strobeLightRight, 0);
            IndicatorBus._40XkKNBPH7Nc2D7fXokC3ZUeZMj(AircraftPhase.Ready, lights.strobeLightRight, 1);

            // State indices follow the label array: "Strobe && Steady"=0, "Off"=1, "Steady"=2.
            // Changes go to lights.OnStrobeSteadyChanged.
            new MultiStateSwitch("Lights Strobe && Steady", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_LIGHT_STROBE_STEADY), ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj, new MultiStateSwitch.StateChangedHandler(lights.OnStrobeSteadyChanged), new string[] { "Strobe && Steady", "Off", "Steady" });

            new OverheadLightSwitch("Light Main Fixed L", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED1, 10, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[0]);
            new OverheadLightSwitch("Light Main Fixed R", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED2, 10, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[1]);
            lights.mainRetractLightLeft = new OverheadLightSwitch("Light Main Retract L", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_MAIN_RET1, 10, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[1]);
            lights.retractLightRight = new OverheadLightSwitch("Light Main Retract R", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_MAIN_RET2, 10, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[0]);
            // The object initializer sets IsBypassed to false after the constructor has run. The
            // states are Retracted=0, Extended=1 and On=2, and changes go to
            // lights.OnRetractLeftChanged.
            new MultiStateSwitch("Light Main Retract L 3 POS", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_LIGHT_RETRACT_L_3POS), ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj, new MultiStateSwitch.StateChangedHandler(lights.OnRetractLeftChanged), new string[] { "Retracted", "Extended", "On" }) { IsBypassed = false };
            new MultiStateSwitch("Light Main Retract R 3 POS", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_LIGHT_RETRACT_R_3POS), ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj, new MultiStateSwitch.StateChangedHandler(lights.OnRetractRightChanged), new string[] { "Retracted", "Extended", "On" }) { IsBypassed = false };
            new OverheadLightSwitch("Lights Taxi", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_TAXI, 2, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[0]);
            // ColdAndDark and ApuStarted both map to state 0, and only Ready maps to 1.
            antiCollisionLight = new OverheadLightSwitch("Lights Anti collision", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION, 1, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[0]);
            IndicatorBus._40XkKNBPH7Nc2D7fXokC3ZUeZMj(AircraftPhase.ColdAndDark, antiCollisionLight, 0);
            IndicatorBus._40XkKNBPH7Nc2D7fXokC3ZUeZMj(AircraftPhase.ApuStarted, antiCollisionLight, 0);
            IndicatorBus._40XkKNBPH7Nc2D7fXokC3ZUeZMj(AircraftPhase.Ready, antiCollisionLight, 1);

            new OverheadLightSwitch("Lights Wing", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_WING, 1, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[0]);
            // Unlike the other light switches, this one takes its last argument from
            // ActiveMode._5v3FgU4eDbrNke5s4456CVxmNOh.
            new OverheadLightSwitch("Lights Logo", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_LOGO, 1, context.systems.ActiveMode._5v3FgU4eDbrNke5s4456CVxmNOh[0]);
            new OverheadLightSwitch("Lights Wheel well", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_WHEEL_WELL, 1, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[1]);
            new OverheadLightSwitch("Lights Runway turnoff L", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_RWY1, 2, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[0]);
            new OverheadLightSwitch("Lights Runway turnoff R", ObdeTro.GlobalEntityEnum.S_OH_LIGHT_RWY2, 2, context.systems.ActiveMode._euzcZhxQQSHBcX38PH7YXKX1eYU[1]);

            // Built with the overload that takes no change handler, so no code here reacts to its
            // changes.
            emergencyExitSwitch = new MultiStateSwitch("Emer Exit Lights", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_EMERG_EXIT_LIGHTS), ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj, new string[] { "Off", "Armed", "On" });
            IndicatorBus._40XkKNBPH7Nc2D7fXokC3ZUeZMj(AircraftPhase.ColdAndDark, emergencyExitSwitch, 0);
            IndicatorBus._40XkKNBPH7Nc2D7fXokC3ZUeZMj(AircraftPhase.Ready, emergencyExitSwitch, 1);

            // The lamp gets its state by calling context.GetExitLightsIndicatorState. It is linked
            // to the OVERHEAD entry of WarningIndicators, which is cast to ElementLinkBase.
            new IndicatorLamp(
                 "Emerg Exit Lights not armed",
                 "NOT ARMED",
                 EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_EMERG_EXIT_LIGHTS),
                ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                 new IndicatorLamp.IndicatorStateGetter(context.GetExitLightsIndicatorState),
                 (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.OVERHEAD)
                );

            EmergencyExitGate = new GateElement("Emerg Exit Lights Gate", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_OH_EMERG_EXIT_LIGHTS),
                new GateElement.GateStateQuery(context.IsPoweredForGate));
            // The handler is attached only after the gate exists, so the gate's constructor cannot
            // deliver anything to it.
            EmergencyExitGate.StateChanged += new GateElement.GateChangedHandler(context.OnGateActivated);

            // The flag is set before the light test switch is built, because that switch's handler
            // is bound to this same LightGroup.
            lights.testMode = false;

            // The states are Bright=0, Dim=1 and Test=2, and changes go to
            // lights.OnLightTestChanged.
            lightTestSwitch = new MultiStateSwitch("Light Test", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_LIGHTTEST), ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj, new MultiStateSwitch.StateChangedHandler(lights.OnLightTestChanged), new string[] { "Bright", "Dim", "Test" });

            // Each gate from here on is created without being kept, and its state comes from the
            // named LightingContext query.
            new GateElement("Master Dim", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_LIGHT_MASTER_DIM),
                new GateElement.GateStateQuery(context.IsMasterDimmed));

            // The states are Dim=0, Off=1 and Bright=2; the Off state sits in the middle of the
            // array.
            domeLightSwitch = new MultiStateSwitch("Dome light", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_LIGHT_DOME), ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj, new string[] { "Dim", "Off", "Bright" });

            new GateElement("Light test", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                 EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_LIGHT_TEST),
                 new GateElement.GateStateQuery(context.IsTestActive));

            new GateElement("Domelight master", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_DOME_LIGHT_MASTER),
                new GateElement.GateStateQuery(context.IsDomeMasterOn));

            new GateElement("Domelight dim", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_DOME_LIGHT_DIM),
                new GateElement.GateStateQuery(context.IsDomeDimmed));

            new GateElement("Domelight bright", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_DOME_LIGHT_BRIGHT),
                new GateElement.GateStateQuery(context.IsDomeBright));

            OverheadBacklightMaster = new GateElement("Overhead backlight master", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_OVERHEAD_BACKLIGHT_MASTER),
                new GateElement.GateStateQuery(context.IsBacklightAvailable));

            new GateElement("Panel lights captain", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_PANEL_LIGHT_CAPTAIN),
                new GateElement.GateStateQuery(context.IsCaptainPanelOn));

            new GateElement("Panel lights control stand", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_PANEL_LIGHT_CONTROL_STAND),
                new GateElement.GateStateQuery(context.IsControlStandPanelOn));

            new GateElement("Panel lights F/O", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_PANEL_LIGHT_FO),
                new GateElement.GateStateQuery(context.IsFoPanelOn));

            new GateElement("Panel lights flood", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_PANEL_LIGHT_FLOOD),
                new GateElement.GateStateQuery(context.IsFloodPanelOn));

            new GateElement("Emergency exit lights", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_EMERGENY_LIGHTS),
                new GateElement.GateStateQuery(context.IsEmergencyLightOn));

            // Takes only a label, a category and an entity id, with no query delegate, unlike the
            // gates above.
            PanelLights = new AnalogValueElement("Panel lights", ElementCategory._lpdGrNHw7nNVikVxY2BIUe6XBJj,
                EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.A_MIP_PANEL));
            PanelLights.Refresh7();
        }

        private sealed partial class LightingContext
        {
            /// <summary>
            /// A back-reference to the panel that builds this context, used by IsPoweredForGate.
            /// </summary>
            public OverheadLightsPanel owner;
            public Aircraft systems;

            /// <summary>
            /// Returns the panel's own power state, so EmergencyExitGate follows that value.
            /// </summary>
            internal bool IsPoweredForGate()
            {
                return owner.IsPowered;
            }

            /// <summary>
            /// Reads the ActiveMode flag fresh on each call, so the backlight gate tracks the
            /// current mode.
            /// </summary>
            internal bool IsBacklightAvailable()
            {
                return systems.ActiveMode._Oi6OhXUnDdie9qPdjk9GArcCC3j;
            }
        }

        private sealed partial class LightGroup
        {
            /// <summary>
            /// Set to the "Lights Position" switch in the constructor.
            /// </summary>
            public MultiStateSwitch strobeLightLeft;
            /// <summary>
            /// Set to the "Lights Strobe" switch in the constructor.
            /// </summary>
            public MultiStateSwitch strobeLightRight;
            public OverheadLightSwitch mainRetractLightLeft;
            public OverheadLightSwitch retractLightRight;
            /// <summary>
            /// Set to false in the constructor before the light test switch is created.
            /// </summary>
            public bool testMode;
        }
    }
}

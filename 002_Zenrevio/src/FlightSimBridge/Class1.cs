/*
 * Builds the anti-ice systems of the aircraft model: engine cowl anti-ice, heating elements and
 * window heaters. Each constructor does all of its wiring at construction time. It creates
 * switches, value filters, failure alerts and indicator lights, and hooks them to the model's
 * panel buses and panel elements. Indicator lights get getter delegates that they call later to
 * read state. Small context objects keep the model, owner, entity or alerts reachable from those
 * delegates and from the ACARS callback after the constructor has returned.
 */
using System;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace FlightSimBridge
{
    partial class EngineAntiIce : BaseSystem
    {
        /// <summary>
        /// Set from context.system, so it refers to the same model that was passed to the
        /// constructor.
        /// </summary>
        private AircraftModel _projectsNode;
        private CowlValve _rightCowlValve;
        private CowlValve _leftCowlValve;
        public EngineAntiIce(AircraftModel model)
        {
            // Keeps the model and this instance for the ACARS alert's CheckCondition callback,
            // which runs after the constructor has returned.
            EngineAntiIce.EngineAntiIceContext context = new EngineAntiIce.EngineAntiIceContext();
            context.system = model;
            context.owner = this;
            // Holds both overpressure alerts so the two cowl lights' state getters can read them
            // later.
            EngineAntiIce.CowlOverpressureContext overpressure = new EngineAntiIce.CowlOverpressureContext();
            _projectsNode = context.system;
            IndicatorPanel panel = context.system.Panel;
            IFlightIdentity engine1Switch;
            // Two-position switch whose positions are labelled "Off" and "On".
            engine1Switch = new ButtonControl("Eng Anti-Ice 1", EntityLookup.Resolve(GlobalEntityEnum.S_OH_ENGINE_AI1), Availability.Primary, new[] { "Off", "On" });
            IFlightIdentity engine2Switch;
            engine2Switch = new ButtonControl("Eng Anti-Ice 2", EntityLookup.Resolve(GlobalEntityEnum.S_OH_ENGINE_AI2), Availability.Primary, new[] { "Off", "On" });
            ValueFilter leftFilter;
            // Both side filters take the same parameter, 2, and each is passed to its valve as the
            // second dependency group.
            leftFilter = new ValueFilter("Eng Anti-Ice L", 2);
            ValueFilter rightFilter;
            rightFilter = new ValueFilter("Eng Anti-Ice R", 2);
            // The left valve pairs switch 1 with Engines[0] and leftFilter, uses panel.Buses[0] as
            // its first bus and panel.MainBus as its second.
            _leftCowlValve = new CowlValve("Cowl valve L", engine1Switch, (BaseSystem)panel.Buses[0], "Cowl valve open L", EntityLookup.Resolve(GlobalEntityEnum.I_OH_COWL_VALVE_L), (BaseSystem)panel.MainBus, true, 2, "Cowl valve", "Left", new BaseSystem[][] { new BaseSystem[] { context.system.EngineSystem.Engines[0] }, new BaseSystem[] { leftFilter } });
            // The right valve mirrors the left with switch 2, Engines[1] and rightFilter, and uses
            // panel.Buses[1] as its second bus.
            _rightCowlValve = new CowlValve("Cowl valve R", engine2Switch, (BaseSystem)panel.Buses[0], "Cowl valve open R", EntityLookup.Resolve(GlobalEntityEnum.I_OH_COWL_VALVE_R), (BaseSystem)panel.Buses[1], true, 2, "Cowl valve", "Right", new BaseSystem[][] { new BaseSystem[] { context.system.EngineSystem.Engines[1] }, new BaseSystem[] { rightFilter } });
            // The two overpressure alerts share the same code and text and differ only in their
            // name and side label.
            overpressure.leftOverpressure = new FailureAlert("Cowl overpressure L", null, new AlertCode(new short[] { 30 }),
                "A cowl anti ice overpressure situation has been detected. Crew should close the cowl anti ice valve.", "Cowl overpressure", "Left");
            overpressure.rightOverpressure = new FailureAlert("Cowl overpressure R", null, new AlertCode(new short[] { 30 }),
                "A cowl anti ice overpressure situation has been detected. Crew should close the cowl anti ice valve.", "Cowl overpressure", "Right");
            // The cowl lights are not kept in fields. The left light sits on panel element 0, and
            // its state comes from overpressure.GetLeftState.
            new IndicatorLight
                ("Cowl Anti-Ice L",
                "COWL ANTI-ICE",
                EntityLookup.Resolve(GlobalEntityEnum.I_OH_COWL_AI_L),
                Availability.Secondary,
                 panel.Elements[0],
                 new IndicatorLight.IndicatorStateGetter(overpressure.GetLeftState),
                (WarningGroup)WarningGroupLookup.GetGroup(ZenreVio.warningGroupEnum.ANTI_ICE));
            // The right light sits on panel element 3 and reads its state through
            // overpressure.GetRightState.
            new IndicatorLight
                ("Cowl Anti-Ice R",
                "COWL ANTI-ICE",
                EntityLookup.Resolve(GlobalEntityEnum.I_OH_COWL_AI_R),
                Availability.Secondary,
                 panel.Elements[3],
                 new IndicatorLight.IndicatorStateGetter(overpressure.GetRightState),
                (WarningGroup)WarningGroupLookup.GetGroup(ZenreVio.warningGroupEnum.ANTI_ICE));
            // The condition is evaluated through the context's CheckCondition callback, which can
            // reach the model after construction.
            new AcarsAlert("TAI ON ABOVE 10`C", false, new AcarsAlert.CommandCallback(context.CheckCondition));
        }
        private sealed partial class EngineAntiIceContext
        {
            /// <summary>
            /// The model captured for the ACARS condition check.
            /// </summary>
            public AircraftModel system;
            public EngineAntiIce owner;
            public EngineAntiIceContext() { }
        }
        private sealed partial class CowlOverpressureContext
        {
            /// <summary>
            /// Read by the left cowl light's state getter.
            /// </summary>
            public FailureAlert leftOverpressure;
            public FailureAlert rightOverpressure;
            public CowlOverpressureContext() { }
        }
    }
    partial class HeatingElement : BaseSystem
    {
        private IndicatorLight _indicator;
        private BaseSystem _powerSource;
        private ButtonControl _switch;
        private ValueFilter _heatFilter;
        /// <summary>
        /// Public flag that any code holding this element can set or read.
        /// </summary>
        public bool Enabled;
        private string _name;
        public HeatingElement(string name, string label, GlobalEntityEnum entity, ButtonControl control, BaseSystem source, BaseSystem element, bool isCaptain) : base(name)
        {
            // Keeps the entity for GetIndicatorState, which the indicator calls after the
            // constructor returns.
            HeatingElement.HeatingElementContext context = new HeatingElement.HeatingElementContext();
            context.entity = entity;
            context.owner = this;
            _powerSource = source;
            _switch = control;
            _name = name;
            // The category reads "Heating Captain" when isCaptain is true and "Heating F/O"
            // otherwise. The action array has one slot, which stays null.
            FailureAlert alert = new FailureAlert(name, null, new AlertCode(new short[] { 30 }),
                "The heating element has failed and is unable to provide heating.", "Heating " + (isCaptain ? "Captain" : "F/O"), name, new AlertAction[1]);
            AddAlert(alert);
            // The power source feeds the heat filter as an input and is also registered as a
            // dependency of this element.
            _heatFilter = new ValueFilter(name, 0.5);
            _heatFilter.AddInput(source);
            AddDependency(source);
            // Unlike the cowl lights, this indicator is kept in _indicator.
            _indicator = new IndicatorLight(name, label, EntityLookup.Resolve(context.entity), Availability.Primary, element,
                new IndicatorLight.IndicatorStateGetter(context.GetIndicatorState), (WarningGroup)WarningGroupLookup.GetGroup(ZenreVio.warningGroupEnum.ANTI_ICE));
        }
        private sealed partial class HeatingElementContext
        {
            public GlobalEntityEnum entity;
            public HeatingElement owner;
            public HeatingElementContext() { }
        }
    }
    partial class WindowHeater : BaseSystem
    {
        private ButtonControl _switch;
        private BaseSystem _powerSource;
        private bool _enabled;
        private bool _heating;
        private ValueFilter _heatFilter;
        private AircraftModel _projectsNode;
        private bool _active;
        private bool Active
        {
            get
            {
                return _active;
            }
        }
        private bool _tested;
        /// <summary>
        /// Marked as a DataPoint and starts at 20 before any update runs.
        /// </summary>
        [DataPoint]
        private double _temperature = 20;
        /// <summary>
        /// True until the first update, so the first pass can be told apart from later ones.
        /// </summary>
        private bool _firstUpdate = true;
        /// <summary>
        /// DateTime.MinValue means no on event has been recorded yet, and it compares earlier than
        /// any real time.
        /// </summary>
        private DateTime _lastOnTime = DateTime.MinValue;
        private DateTime _lastOverheatTime = DateTime.MinValue;
        private IFlightIdentity _modeSwitch;
        /// <summary>
        /// The base name and the local name differ. For name "L", the base system is "Window L"
        /// while the switch, filter and lights use "Window heat L".
        /// </summary>
        public WindowHeater(string name, GlobalEntityEnum switchEntity, GlobalEntityEnum onEntity, GlobalEntityEnum offEntity, GlobalEntityEnum overheatEntity, BaseSystem source, AircraftModel model, IFlightIdentity modeSwitch, int elementIndex) : base("Window " + name)
        {
            string position = name;
            name = "Window heat " + position;
            _powerSource = source;
            _switch = new ButtonControl(name, EntityLookup.Resolve(switchEntity), Availability.Primary, new[] { "Off", "On" });
            // The switch starts at 0 ("Off") in the cold-and-dark state and at 1 ("On") in the
            // ready state.
            StatusManager.RegisterStartState(StartupState.ColdAndDark, _switch, 0);
            StatusManager.RegisterStartState(StartupState.Ready, _switch, 1);
            // Uses 0.1, a smaller filter parameter than the heating element's 0.5.
            _heatFilter = new ValueFilter(name, 0.1);
            _projectsNode = model;
            _modeSwitch = modeSwitch;
            _heatFilter.AddInput(source);
            AddDependency(source);
            // The alert name gets the suffix " element", so "L" yields "Window heat L element",
            // and the position is passed as the alert's label.
            AddAlert(new FailureAlert(name + " element", null, new AlertCode(new short[] { 30 }),
                "The window heating element will not provide heating.", "Window heat", position, new AlertAction[1]));
            // The ON, OFF and OVERHEAT lights all sit on the same panel element. ON uses a fixed
            // green colour.
            new IndicatorLight(name + " on", "ON", EntityLookup.Resolve(onEntity), Availability.Primary,
                model.Panel.Elements[elementIndex], new IndicatorLight.IndicatorStateGetter(GetOnState), IndicatorColor.GREEN);
            // OFF and OVERHEAT belong to the anti-ice warning group instead of a fixed colour.
            new IndicatorLight(name + " off", "OFF", EntityLookup.Resolve(offEntity), Availability.Primary,
                model.Panel.Elements[elementIndex],
                 new IndicatorLight.IndicatorStateGetter(GetOffState), (WarningGroup)WarningGroupLookup.GetGroup(ZenreVio.warningGroupEnum.ANTI_ICE));
            new IndicatorLight(name + " overheat", "OVERHEAT", EntityLookup.Resolve(overheatEntity), Availability.Primary,
                model.Panel.Elements[elementIndex], new IndicatorLight.IndicatorStateGetter(GetOverheatState),
                (WarningGroup)WarningGroupLookup.GetGroup(ZenreVio.warningGroupEnum.ANTI_ICE));
        }
    }
}

using System.Collections.Generic;
using BeldaLor;
using ZenreVio;

namespace CyvoTor
{
    /// <summary>A condition that feeds a master caution group (warning group) when active.</summary>
    public interface ICondition
    {
        warningGroupEnum getWarningGroup();
        bool isACtive();
    }

    /// <summary>A master caution group: collects the conditions of one system.</summary>
    public abstract class IndicatorWarningGroup
    {
        public abstract void registerCondition(ICondition condition);
        public abstract void processCondition(ICondition condition);
    }

    /// <summary>
    /// A cockpit light. Its state comes from calculateState each cycle; without power (the dim
    /// sector element given) it is off, and during the lights test it is bright.
    /// </summary>
    public class Indicator : IOElement, ICondition
    {
        public delegate IndicatorState calculateState();
        public delegate void onChange(IndicatorState state);

        /// <summary>Raised when the shown state changes.</summary>
        public event onChange callback;

        private static readonly List<Indicator> all = new List<Indicator>();

        public readonly string label;
        private readonly Element power;
        private readonly calculateState calculate;
        private readonly IndicatorWarningGroup warningGroup;
        private readonly List<GlobalEntityId> pressToTest = new List<GlobalEntityId>();
        public IndicatorState state { get; private set; }
        /// <summary>The light ignores the lights test.</summary>
        public bool lightTestInhibit;
        /// <summary>The lamp's colour, by which the brightness settings go.</summary>
        public readonly IndicatorColor color;

        protected Indicator() : base(null, null, null)
        {
        }

        public Indicator(string name, GlobalEntityId globalEntity, Domain domain, calculateState calculate)
            : this(name, null, globalEntity, domain, null, calculate, null)
        {
        }

        public Indicator(string name, string label, GlobalEntityId globalEntity, Domain domain, calculateState calculate)
            : this(name, label, globalEntity, domain, null, calculate, null)
        {
        }

        public Indicator(string name, string label, GlobalEntityId globalEntity, Domain domain, calculateState calculate, IndicatorWarningGroup warningGroup)
            : this(name, label, globalEntity, domain, null, calculate, warningGroup)
        {
        }

        public Indicator(string name, string label, GlobalEntityId globalEntity, Domain domain, Element power, calculateState calculate)
            : this(name, label, globalEntity, domain, power, calculate, null)
        {
        }

        public Indicator(string name, GlobalEntityId globalEntity, Domain domain, calculateState calculate, IndicatorColor color)
            : this(name, null, globalEntity, domain, null, calculate, color)
        {
        }

        public Indicator(string name, string label, GlobalEntityId globalEntity, Domain domain, calculateState calculate, IndicatorColor color)
            : this(name, label, globalEntity, domain, null, calculate, color)
        {
        }

        public Indicator(string name, GlobalEntityId globalEntity, Domain domain, Element power, calculateState calculate, IndicatorColor color)
            : this(name, null, globalEntity, domain, power, calculate, color)
        {
        }

        public Indicator(string name, string label, GlobalEntityId globalEntity, Domain domain, Element power, calculateState calculate, IndicatorColor color)
            : this(name, label, globalEntity, domain, power, calculate, (IndicatorWarningGroup)null)
        {
            this.color = color;
        }

        public Indicator(string name, string label, GlobalEntityId globalEntity, Domain domain, Element power, calculateState calculate, IndicatorColor color, IndicatorWarningGroup warningGroup)
            : this(name, label, globalEntity, domain, power, calculate, warningGroup)
        {
            this.color = color;
        }

        public Indicator(string name, string label, GlobalEntityId globalEntity, Domain domain, Element power, calculateState calculate, IndicatorWarningGroup warningGroup)
            : base(name, globalEntity, domain)
        {
            this.label = label;
            this.power = power;
            this.calculate = calculate;
            this.warningGroup = warningGroup;
            all.Add(this);
            if (power != null)
                processDemand_dependsOn(power);
            if (warningGroup != null)
                warningGroup.registerCondition(this);
        }

        public override IOElementType getType()
        {
            return IOElementType.INDICATOR;
        }

        /// <summary>Also lights while the press-to-test input given is pressed.</summary>
        public Indicator addPressToTest(GlobalEntityId testInput, bool inverted)
        {
            pressToTest.Add(testInput);
            return this;
        }

        public virtual IndicatorState getState()
        {
            return state;
        }

        public override void processState()
        {
            IndicatorState logic = calculate != null ? calculate() : IndicatorState.OFF;
            bool wasActive = state != IndicatorState.OFF;
            IndicatorState previous = state;
            if (power != null && !power.isActive())
                state = IndicatorState.OFF;
            else if (IOElement.lightTest && !lightTestInhibit)
                state = IndicatorState.BRIGHT;
            else if (logic == IndicatorState.OFF && pressToTest.Exists(t => IOElement.byEntity(t) is Switch s && s.getState() != 0))
                state = IndicatorState.BRIGHT;
            else
                state = logic;
            if (state != previous)
                callback?.Invoke(state);
            if (warningGroup != null && !wasActive && logic != IndicatorState.OFF)
                warningGroup.processCondition(this);
        }

        public override bool isActive()
        {
            return state != IndicatorState.OFF;
        }

        public bool isACtive()
        {
            return calculate != null && calculate() != IndicatorState.OFF;
        }

        /// <summary>
        /// Shows the given brightness (0 to 100) on every indicator of the colour, on all drivers,
        /// while the brightness is being set.
        /// </summary>
        public static void testAllIntensity(IndicatorColor color, int value)
        {
            Hal.instance.setIndicatorIntensities(new Dictionary<IndicatorColor, int[]> { { color, new[] { value, value } } });
        }

        public virtual warningGroupEnum getWarningGroup()
        {
            return warningGroupEnum.NONE;
        }
    }

    /// <summary>A discrete output (relay, flag, buzzer): on while calculateState says so.</summary>
    public class IOGate : IOElement
    {
        public delegate bool calculateState();

        private readonly calculateState calculate;
        private bool state;

        protected IOGate() : base(null, null, null)
        {
        }

        public IOGate(string name, Domain domain, GlobalEntityId globalEntity, calculateState calculate)
            : base(name, globalEntity, domain)
        {
            this.calculate = calculate;
        }

        public IOGate(string name, Domain domain, ObdeTro.GlobalEntityEnum entity, calculateState calculate)
            : this(name, domain, GlobalEntityId.fromEnum(entity), calculate)
        {
        }

        public override IOElementType getType()
        {
            return IOElementType.GATE;
        }

        /// <summary>The gate with this entity id, or null (none, or not a gate).</summary>
        public static new IOGate byEntity(GlobalEntityId entity)
        {
            return IOElement.byEntity(entity) as IOGate;
        }

        public virtual bool getState()
        {
            return state;
        }

        /// <summary>Raised when the gate goes on or off.</summary>
        public event System.Action onChange;

        public override void processState()
        {
            bool previous = state;
            state = calculate != null && calculate();
            if (state != previous)
                onChange?.Invoke();
        }

        public override bool isActive()
        {
            return getState();
        }
    }
}

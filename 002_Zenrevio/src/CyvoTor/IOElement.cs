using System.Collections.Generic;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// An element that stands for one cockpit input or output (switch, light, gauge...), known by
    /// its global entity id; all of them are listed for the hardware mapping and the panels.
    /// </summary>
    public abstract class IOElement : Element
    {
        private static readonly List<IOElement> all = new List<IOElement>();
        private static readonly Dictionary<int, IOElement> byId = new Dictionary<int, IOElement>();

        /// <summary>True while the lights test is on.</summary>
        public static bool lightTest;

        /// <summary>True while the hardware configuration is open; drivers then report every analog input.</summary>
        public static bool inConfig;

        /// <summary>The panels service that the cockpit panel programs (009) call; set when it starts.</summary>
        public static IPanels panels;

        public readonly GlobalEntityId globalEntity;
        public readonly Domain domain;

        protected IOElement(string name, GlobalEntityId globalEntity, Domain domain) : base(name)
        {
            this.globalEntity = globalEntity;
            this.domain = domain;
            all.Add(this);
            if (globalEntity != null)
                byId[globalEntity.id] = this;
        }

        public abstract IOElementType getType();

        public bool isIndicator()
        {
            return getType() == IOElementType.INDICATOR;
        }

        public string getName()
        {
            return Name;
        }

        public Domain getDomain()
        {
            return domain;
        }

        /// <summary>Kept out of the hardware configuration (not listed, not searched).</summary>
        public bool disableConfig;

        /// <summary>An element of the program itself, with no hardware of its own: left out of searches.</summary>
        public bool virtualItem;

        /// <summary>The tab of the hardware configuration the element is set on.</summary>
        public virtual ConfigTabEnum configTabPage()
        {
            return ConfigTabEnum.COCKPIT_BUILDER;
        }

        public virtual bool showInConfigScreen()
        {
            return !disableConfig;
        }

        /// <summary>The names the element's hardware addresses are kept under: its own name.</summary>
        public virtual IEnumerable<string> getIdentifiers()
        {
            yield return Name;
        }

        /// <summary>The names of the element's positions, for an element that has named ones (a switch); else null.</summary>
        public virtual string[] getOptionNames()
        {
            return null;
        }

        public virtual string[] getStates()
        {
            return null;
        }

        /// <summary>The position of an element that has positions (a switch); 0 for the others.</summary>
        public virtual int getState()
        {
            return 0;
        }

        /// <summary>The element itself when it takes a value in a span (an analog element); else null.</summary>
        public virtual AnalogElement getSpanElement()
        {
            return null;
        }

        /// <summary>The value of an element with a span (an analog element); 0 for the others.</summary>
        public virtual int getValue()
        {
            return 0;
        }

        /// <summary>Sends every output to the hardware again: one cycle of every driver.</summary>
        public static void refreshAllHardware()
        {
            Hal.instance.process();
        }

        public static IEnumerable<IOElement> getIOElements()
        {
            return all;
        }

        /// <summary>The ids and names of the elements of the given type, as XML.</summary>
        public static System.Xml.Linq.XElement generateIdXML(Dictionary<string, string> parameters, System.Type type, out bool success)
        {
            success = true;
            var list = new System.Xml.Linq.XElement(type.Name);
            foreach (IOElement element in all)
                if (type.IsInstanceOfType(element) && element.globalEntity != null)
                    list.Add(new System.Xml.Linq.XElement("element", new System.Xml.Linq.XAttribute("id", element.globalEntity.id), new System.Xml.Linq.XAttribute("name", element.Name ?? "")));
            return list;
        }

        /// <summary>The element with this entity id, or null.</summary>
        public static IOElement byEntity(GlobalEntityId entity)
        {
            IOElement element;
            return entity != null && byId.TryGetValue(entity.id, out element) ? element : null;
        }
    }

    /// <summary>What a panel reads from a switch-like input.</summary>
    public interface ISwitch
    {
        Domain getDomain();
        string getName();
        int getState();
    }

    /// <summary>
    /// A cockpit switch with named positions. The state comes from the hardware or a remote panel
    /// (setState); onChange handlers get the old and the new position.
    /// </summary>
    public class Switch : IOElement, ISwitch
    {
        public delegate void onChange(int oldState, int newState);

        /// <summary>State names of a push button (released, pressed); their texts are in no file, so each holds its own name.</summary>
        public const string noRest = "noRest";
        public const string center = "center";

        public readonly string[] states;
        private readonly onChange changed;
        /// <summary>Raised, after the constructor's handler, when the position changes.</summary>
        public event onChange callback;
        private int state;
        /// <summary>True once a hardware or panel input has set the state.</summary>
        public bool hasActiveInput { get; private set; }
        /// <summary>Who set the state last.</summary>
        public string lastSource { get; private set; }

        public Switch(string name, GlobalEntityId globalEntity, Domain domain, params string[] states)
            : this(name, globalEntity, domain, null, states)
        {
        }

        public Switch(string name, GlobalEntityId globalEntity, Domain domain, onChange changed, params string[] states)
            : base(name, globalEntity, domain)
        {
            this.changed = changed;
            this.states = states;
        }

        /// <summary>A switch that starts in the given position.</summary>
        public Switch(string name, GlobalEntityId globalEntity, Domain domain, int initialState, params string[] states)
            : this(name, globalEntity, domain, null, states)
        {
            state = initialState;
        }

        /// <summary>A switch with no entity of its own (set by the code or a remote panel only).</summary>
        public Switch(string name, Domain domain, onChange changed, params string[] states)
            : this(name, null, domain, changed, states)
        {
        }

        public override IOElementType getType()
        {
            return IOElementType.SWITCH;
        }

        public override int getState()
        {
            return state;
        }

        /// <summary>
        /// Moves the switch to newState; fromInput marks it as set by a real input, source names
        /// who set it, force reports the change even when the state is the same.
        /// </summary>
        public virtual void setState(int newState, bool fromInput, string source, bool force = false)
        {
            int old = state;
            state = newState;
            lastSource = source;
            if (fromInput)
                hasActiveInput = true;
            if (old != newState || force)
            {
                changed?.Invoke(old, newState);
                callback?.Invoke(old, newState);
            }
        }

        /// <summary>
        /// Holds the switch in newState for the given seconds, as a momentary press, then puts it
        /// back in the state it had. Called on the UI thread; the release comes on it too.
        /// </summary>
        public void pulse(int newState, double seconds, string source)
        {
            int previous = getState();
            setState(newState, true, source, false);
            var release = new System.Windows.Forms.Timer { Interval = System.Math.Max(1, (int)(seconds * 1000)) };
            release.Tick += (sender, e) =>
            {
                release.Stop();
                release.Dispose();
                setState(previous, true, source, false);
            };
            release.Start();
        }

        public override string[] getStates()
        {
            return states;
        }

        public override string[] getOptionNames()
        {
            return states != null && states.Length > 0 ? states : null;
        }

        public override bool isActive()
        {
            return state != 0 && !failed;
        }

        public string getStateName()
        {
            return state >= 0 && state < states.Length ? states[state] : state.ToString();
        }
    }
}

namespace CyvoTor
{
    /// <summary>
    /// A valve between the upstream elements (paths) and the downstream element: open while
    /// requiredState says so, by default while its switch is on; when open it passes on what the
    /// upstream supplies.
    /// </summary>
    public class Valve : Element
    {
        protected readonly ISwitch input;
        public readonly int path;
        public readonly string identifier;
        public readonly string description;
        private readonly Element[][] paths;
        public bool isOpen { get; private set; }

        protected Valve() : base()
        {
            paths = new Element[0][];
        }

        public Valve(string name, ISwitch input, Element downstream, int path, string identifier, string description, params Element[][] paths)
            : base(name)
        {
            this.input = input;
            this.path = path;
            this.identifier = identifier;
            this.description = description;
            this.paths = paths ?? new Element[0][];
            foreach (Element[] line in this.paths)
                foreach (Element upstream in line)
                    connect(upstream);
            if (downstream != null)
                downstream.connect(this);
        }

        /// <summary>
        /// A valve with its position light: the light (lightName, globalEntity), powered from lightPower, is lit
        /// while the valve's open state is lightWhenOpen.
        /// </summary>
        public Valve(string name, ISwitch input, Element downstream, string lightName, BeldaLor.GlobalEntityId globalEntity, Element lightPower, bool lightWhenOpen, int path, string identifier, string description, params Element[][] paths)
            : this(name, input, downstream, path, identifier, description, paths)
        {
            new Indicator(lightName, null, globalEntity, BeldaLor.Domain.Pneumatic, lightPower, () => isOpen == lightWhenOpen ? IndicatorState.NORMAL : IndicatorState.OFF);
        }

        public virtual bool requiredState()
        {
            return input != null && input.getState() == 1;
        }

        public override void processSupply()
        {
            isOpen = requiredState() && !failed;
            if (isOpen)
                base.processSupply();
        }
    }

    /// <summary>A group of elements of one aircraft system.</summary>
    public class Subsystem : Element
    {
        public Subsystem() : base()
        {
        }

        public Subsystem(string name) : base(name)
        {
        }
    }
}

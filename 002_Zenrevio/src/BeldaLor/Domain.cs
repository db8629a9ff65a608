namespace BeldaLor
{
    /// <summary>The panel area an input or output element belongs to.</summary>
    public sealed class Domain
    {
        private static readonly System.Collections.Generic.List<Domain> all = new System.Collections.Generic.List<Domain>();

        public static readonly Domain Electric = new Domain("Electric");
        public static readonly Domain Fuel = new Domain("Fuel");
        public static readonly Domain Hydraulic = new Domain("Hydraulic");
        public static readonly Domain Pneumatic = new Domain("Pneumatic");
        public static readonly Domain Heating = new Domain("Heating");
        public static readonly Domain Fire = new Domain("Fire");
        public static readonly Domain Warning = new Domain("Warning");
        public static readonly Domain FlightControls = new Domain("FlightControls");
        public static readonly Domain Navigation = new Domain("Navigation");
        public static readonly Domain Communication = new Domain("Communication");
        public static readonly Domain MIP = new Domain("MIP");
        public static readonly Domain Throttle_MCP = new Domain("Throttle_MCP");
        public static readonly Domain Misc = new Domain("Misc");

        private readonly string name;

        private Domain(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public static Domain[] getAll()
        {
            return all.ToArray();
        }

        public override string ToString()
        {
            return name;
        }
    }
}

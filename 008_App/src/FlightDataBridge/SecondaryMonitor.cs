namespace FlightDataBridge
{
    /// <summary>
    /// The second data source beside FlightDataClient: built from the settings, it tells of status changes and
    /// takes the panel callback as its target.
    /// </summary>
    internal class SecondaryMonitor
    {
        private readonly ControlPanel settings;

        internal McpPanelCallback Snapshot;

        public delegate void StatusChangedHandler();

        public event StatusChangedHandler StatusChanged;

        public SecondaryMonitor(ControlPanel settings)
        {
            this.settings = settings;
        }

        public void ApplySnapshot(McpPanelCallback callback)
        {
            Snapshot = callback;
        }
    }

    /// <summary>Run once at the end of start-up. What it ran is not in the source.</summary>
    internal class StartupTask
    {
        internal void Run()
        {
        }
    }

    /// <summary>Window fields whose use is not in the source.</summary>
    internal class FloatOutput
    {
    }

    internal class PanelLink
    {
    }

    internal class ToggleController
    {
    }
}

using System.Collections.Generic;

namespace FlightDataBridge
{
    /// <summary>
    /// Base of the control-loading drivers (E2mChannelController, ProxyDispatcher): three axes of the settings,
    /// pitch, roll and rudder, fed to the driver each frame.
    /// </summary>
    internal abstract class FlightModel
    {
        protected readonly FlightInstrument PrimaryInstrument;
        protected readonly FlightInstrument SecondaryInstrument;
        protected readonly FlightInstrument TertiaryInstrument;

        protected FlightModel(FlightInstrument primaryInstrument, FlightInstrument secondaryInstrument, FlightInstrument tertiaryInstrument)
        {
            PrimaryInstrument = primaryInstrument;
            SecondaryInstrument = secondaryInstrument;
            TertiaryInstrument = tertiaryInstrument;
        }

        /// <summary>One frame: each axis position goes to its driver.</summary>
        public virtual void ProcessFrame(ControlPanel panel)
        {
            ApplyPrimaryAxis(PrimaryInstrument.Position);
            ApplySecondaryAxis(SecondaryInstrument.Position);
            ApplyTertiaryAxis(TertiaryInstrument.Position);
        }

        protected virtual void ApplyPrimaryAxis(double value) { }
        protected virtual void ApplySecondaryAxis(double value) { }
        protected virtual void ApplyTertiaryAxis(double value) { }

        public abstract bool IsReady { get; }

        internal abstract Dictionary<string, object> GetStateSnapshot();
        internal abstract Dictionary<string, object> GetConfiguration();
        internal abstract Dictionary<string, object> GetDiagnostics();

        public virtual void OnReset() { }
        public virtual void OnVisibilityChanged(bool visible) { }
        public virtual void SetSource(McpPanelCallback callback, bool enabled) { }
        protected virtual void OnActiveChanged(bool active) { }
    }

    /// <summary>Readings of one kind (state, configuration or diagnostics) from a control-loading unit.</summary>
    internal class SerialSensor
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        internal Dictionary<string, object> GetTelemetry()
        {
            return new Dictionary<string, object>(Values);
        }
    }
}

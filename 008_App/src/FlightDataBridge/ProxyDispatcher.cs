using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FlightDataBridge
{
    /// <summary>
    /// Each FlightModel override is forwarded to a handler looked up by number. The dispatcher
    /// passes itself as the first argument, so the handler acts on this instance. Readings come
    /// from three SerialSensor fields, one per kind.
    /// </summary>
    internal class ProxyDispatcher : FlightModel
    {
        private SerialSensor _stateSensor;

        private SerialSensor _configurationSensor;

        private SerialSensor _diagnosticsSensor;

        internal ProxyDispatcher(
          FlightInstrument primaryInstrument,
          FlightInstrument secondaryInstrument,
          FlightInstrument tertiaryInstrument)
          : base(primaryInstrument, secondaryInstrument, tertiaryInstrument)
        {
        }

        public override void ProcessFrame(ControlPanel panel)
        {
            // Each number must yield a handler of the delegate type it is cast to. Otherwise the
            // cast throws InvalidCastException before any call is made.
            try
            {
                ((RecordHandler)Module1.Invoke.Invoke(957))(this, panel);
            }
            catch
            {
                // A bare throw rethrows with the original stack trace, so callers see handler
                // exceptions unchanged.
                throw;
            }
        }

        protected override void ApplyPrimaryAxis(double value)
        {
            try
            {
                ((LengthChangedHandler)Module1.Invoke.Invoke(958))(this, value);
            }
            catch
            {
                throw;
            }
        }

        protected override void ApplySecondaryAxis(double value)
        {
            try
            {
                ((WidthChangedHandler)Module1.Invoke.Invoke(959))(this, value);
            }
            catch
            {
                throw;
            }
        }

        protected override void ApplyTertiaryAxis(double value)
        {
            try
            {
                ((HeightChangedHandler)Module1.Invoke.Invoke(960))(this, value);
            }
            catch
            {
                throw;
            }
        }

        public override bool IsReady
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Readiness never depends on sensor state; this always reports true.
                return true;
            }
        }

        /// <summary>
        /// The sensor's dictionary is returned as given, with no merging across the three links.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override Dictionary<string, object> GetStateSnapshot()
        {
            return _stateSensor.GetTelemetry();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override Dictionary<string, object> GetConfiguration()
        {
            return _configurationSensor.GetTelemetry();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override Dictionary<string, object> GetDiagnostics()
        {
            return _diagnosticsSensor.GetTelemetry();
        }

        private void Reset()
        {
            try
            {
                ((ResetHandler)Module1.Invoke.Invoke(961))(this);
            }
            catch
            {
                throw;
            }
        }

        public override void OnVisibilityChanged(bool visible)
        {
            try
            {
                ((EnabledHandler)Module1.Invoke.Invoke(962))(this, visible);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The callback and the flag reach the handler together in a single call.
        /// </summary>
        public override void SetSource(McpPanelCallback callback, bool enabled)
        {
            try
            {
                ((ValueChangedHandler)Module1.Invoke.Invoke(963))(this, callback, enabled);
            }
            catch
            {
                throw;
            }
        }

        protected override void OnActiveChanged(bool active)
        {
            try
            {
                ((VisibilityHandler)Module1.Invoke.Invoke(964))(this, active);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Every delegate takes the dispatcher first, matching how each call site passes this.
        /// </summary>
        private delegate void RecordHandler(ProxyDispatcher target, ControlPanel panel);

        private delegate void LengthChangedHandler(ProxyDispatcher target, double value);

        private delegate void WidthChangedHandler(ProxyDispatcher target, double value);

        private delegate void HeightChangedHandler(ProxyDispatcher target, double value);

        private delegate void ResetHandler(ProxyDispatcher target);

        private delegate void EnabledHandler(ProxyDispatcher target, bool value);

        private delegate void ValueChangedHandler(ProxyDispatcher target, McpPanelCallback callback, bool enabled);

        private delegate void VisibilityHandler(ProxyDispatcher target, bool value);
    }
}

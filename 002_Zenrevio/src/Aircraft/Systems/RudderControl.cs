/*
 * Sets up rudder handling around a shared AircraftBridge: a dual indicator fed by the captain's
 * and first officer's rudder axes, a rudder trim built from the bridge context's second limit, and
 * an angle limiter that calls CalculateTrimAngle.
 */
using CyvoTor;
using ObdeTro;
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
    partial class RudderControl : EntityBinding
    {
        public DualIndicator Indicator;
        readonly AircraftBridge bridge;
        internal AngleLimiter Limiter;
        internal RudderTrim Trim;
        const double MaxDeflection = 29;
        const double TrimFactor = 0.034;

        public double Deflection
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return RawDeflection;
            }
        }
        public RudderControl(AircraftBridge v)
        {
            bridge = v;
            Indicator = new DualIndicator("Rudder", "Max left", "Max right", GlobalEntityEnum.A_FC_RUDDER_CAPT, GlobalEntityEnum.A_FC_RUDDER_FO, default(GlobalEntityEnum?), default(GlobalEntityEnum?), true);

            Trim = new RudderTrim("Rudder Trim", v.Context.Limits[1], v.Context.Limits[1]);
            // CalculateTrimAngle is handed over as a delegate, so the limiter calls it later
            // instead of taking a value now.
            Limiter = new AngleLimiter(CalculateTrimAngle);
        }
    }
}

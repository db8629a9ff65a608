/*
 * Holds elevator trim data for one aircraft model; TrimPosition reads LPheelPos from trimLimits,
 * so a subclass must assign trimLimits before TrimPosition is first read.
 */
namespace FlightSimBridge
{
    internal class Elevator
    {
        internal Indicator trimLimits;
        internal ElevatorSource source;
        internal AileronTrim positionSource;

        private double? overrideValue;
        protected double? OverrideValue
        {
            get
            {
                return overrideValue;
            }
        }
        public virtual double TrimPosition => trimLimits.LPheelPos;

        protected AircraftModel context;
        internal bool isLocked;
        public Elevator(AircraftModel e)
        {
            context = e;
        }
    }
}

/*
 * Packed record of flight plan data: identifiers, endpoints, speed and weight, time fields,
 * weather readings and a trailing extras array.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    /// <summary>
    /// Pack = 1 removes all padding, so adding, removing or reordering a field shifts the offset of
    /// every field after it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FlightPlanRecord
    {
        public uint Id;

        public uint Category;

        public uint Status;

        public _TaFecB0GD9SheoJYefParh5qhu0 Origin;

        public _mBcSn94jbgG3zEiMuUV32ydENgg Destination;

        public _Eap09lH5IeFv5bh6EYGf1fpCZlO Alternate;

        public int Altitude;

        public int Speed;

        /// <summary>
        /// The attribute on Extras refers to this field by its name written as a string, so a
        /// rename must change both places.
        /// </summary>
        public uint _PYedTeJcD8iV93naanmh9iDKEWS;

        public double Weight;

        public uint Quantity;

        public _7qKjG1SI8Q0qAQslwikqjWmdNol Frequency;

        public double Latitude;

        public double Longitude;

        public DepartureInstruction Waypoint;

        public RecordSource Airway;

        public ParkingType Procedure;

        public TrafficPatternLeg TrafficLeg;

        /// <summary>
        /// Hour through Year plus Ticks hold a timestamp as separate ints rather than as one
        /// DateTime value.
        /// </summary>
        public int Hour;

        public int Minute;

        public int Second;

        public int Day;

        public int Month;

        public int Year;

        public int Ticks;

        public double Pressure;

        public double Temperature;

        public double Humidity;

        public int Visibility;

        public ExtendedHeader Header;

        public ConfirmationMode Clouds;

        public ConfirmState Turbulence;

        public ClearanceState Icing;

        public int Severity;

        public double Gust;

        public double DewPoint;

        public double Altimeter;

        /// <summary>
        /// The marshalling metadata gives Extras one inline struct element. FixedLength links the
        /// array to the count field named above and to the element type it lists.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.Struct)]
        [FixedLength(_07DsR56txGOCZINmxE85Fi5Ixsp = "_PYedTeJcD8iV93naanmh9iDKEWS", _FsM0zWD4c83himr63txnkF8uzaL = typeof(_nqkS8IxeSgyxmlrfrfNSXV2TJ8G))]
        public object[] Extras;
    }
}

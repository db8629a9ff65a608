/*
 * Keeps one processor element, named "TCAS", with an aircraft list, a TCASData snapshot, a
 * selected aircraft and a last-update time. The constructor is private, so callers reach the
 * processor through Instance. Nearly every member here fetches a delegate from
 * Module1.Invoke.Invoke by integer key and calls it with this processor and its arguments.
 * AircraftState is a mutable record of one aircraft.
 */
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using AlteLin;

namespace Core
{
    internal class TcasProcessor : Element
    {
        /// <summary>
        /// Private, so only code inside this class can create a processor; the base Element always
        /// receives the name "TCAS".
        /// </summary>
        private TcasProcessor() : base("TCAS")
        {

        }

        private TCASData data;
        /// <summary>
        /// Anyone can read Data, but only this class can replace it, through the private setter.
        /// </summary>
        public TCASData Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                data = value;
            }
        }

        /// <summary>
        /// This is the static slot for the single processor; Instance returns a delegate's result
        /// instead of reading this field directly.
        /// </summary>
        private static TcasProcessor instance;

        TCASAircraft? selectedAircraft;

        public void SetSensitivity(int first, int second, int third)
        {
            ((SetSensitivityHandler)Module1.Invoke.Invoke(3770))(this, first, second, third);
        }

        private int GetAircraftCount()
        {
            return ((GetAircraftCountHandler)Module1.Invoke.Invoke(3771))(this);
        }

        private TCASData BuildData()
        {
            return ((BuildDataHandler)Module1.Invoke.Invoke(3772))(this);
        }

        /// <summary>
        /// Starts at DateTime.MinValue, which is earlier than any real timestamp, so any elapsed
        /// time measured from it is as large as possible before the first write.
        /// </summary>
        private DateTime lastUpdate = DateTime.MinValue;

        /// <summary>
        /// Created empty, so the list is not null before the first update.
        /// </summary>
        List<TCASAircraft> aircraft = new List<TCASAircraft>();

        internal void UpdateAircraft(List<TCASAircraft> list)
        {
            ((UpdateAircraftHandler)Module1.Invoke.Invoke(3773))(this, list);
        }

        internal void UpdateAircraftFromBytes(byte[] bytes)
        {
            ((UpdateAircraftFromBytesHandler)Module1.Invoke.Invoke(3774))(this, bytes);
        }

        internal void ReplaceAircraft(List<BeldaLor.TCASAircraft> list)
        {
            ((ReplaceAircraftHandler)Module1.Invoke.Invoke(3775))(this, list);
        }

        public static TcasProcessor Instance
        {
            get
            {
                return ((InstanceGetter)Module1.Invoke.Invoke(3767))();
            }
        }

        /// <summary>
        /// Seven rows of seven values each. The first column never decreases down the rows, and the
        /// last two rows share their first five values and differ only in the last two.
        /// </summary>
        private static double[][] profiles =
        {
            new double[]{ 1000, 20, 00, 0.30, 0.00, 850, 000 },
            new double[]{ 2350, 25, 15, 0.33, 0.20, 850, 300 },
            new double[]{ 5000, 30, 20, 0.48, 0.35, 850, 300 },
            new double[]{ 10000, 40, 25, 0.75, 0.55, 850, 350 },
            new double[]{ 20000, 45, 30, 1.00, 0.80, 850, 400 },
            new double[]{ 42000, 48, 35, 1.30, 1.10, 850, 600 },
            new double[]{ 42000, 48, 35, 1.30, 1.10, 1200, 700 }
        };

        /// <summary>
        /// Both Zentenor429 properties are marked DisplayText, and each returns a DataStruct
        /// produced by a delegate given this processor.
        /// </summary>
        [DisplayText]
        public BeldaLor.Zentenor429.DataStruct OwnShipZentenor429
        {
            get
            {
                return ((OwnShipZentenor429Getter)Module1.Invoke.Invoke(3768))(this);
            }
        }

        [DisplayText]
        public BeldaLor.Zentenor429.DataStruct TrafficZentenor429
        {
            get
            {
                return ((TrafficZentenor429Getter)Module1.Invoke.Invoke(3769))(this);
            }
        }

        /// <summary>
        /// Public, static and writable, so a change made anywhere applies to every user; it starts
        /// at one second.
        /// </summary>
        public static TimeSpan UpdateInterval = TimeSpan.FromSeconds(1);

        /// <summary>
        /// The constructor copies seven values but leaves Callsign null. Only Apply takes a
        /// callsign, and ToAircraft produces a TCASAircraft through a delegate.
        /// </summary>
        public class AircraftState
        {
            public float Bearing, Range, Altitude,
                VerticalSpeed, Heading;

            public short Priority;
            public float Speed;
            public string Callsign;

            public AircraftState(float bearing, float range, float altitude, float verticalSpeed, float heading, short priority, float speed)
            {
                this.Bearing = bearing;
                this.Range = range;
                this.Altitude = altitude;
                this.VerticalSpeed = verticalSpeed;
                this.Heading = heading;
                this.Priority = priority;
                this.Speed = speed;
            }

            public TCASAircraft ToAircraft()
            {
                return ((ToAircraftHandler)Module1.Invoke.Invoke(3776))(this);
            }

            internal void Apply(float bearing, float range, float altitude, float verticalSpeed, float heading, short priority, float speed,
                string callsign)
            {
                ((ApplyHandler)Module1.Invoke.Invoke(3777))(this, bearing, range, altitude, verticalSpeed, heading, priority, speed, callsign);
            }

            private delegate TCASAircraft ToAircraftHandler(AircraftState state);
            private delegate void ApplyHandler(AircraftState state, float bearing, float range, float altitude, float verticalSpeed, float heading, short priority, float speed, string callsign);
        }

        /// <summary>
        /// Each delegate type matches one call site above and takes the instance as its first
        /// parameter, except InstanceGetter, which takes none.
        /// </summary>
        private delegate TcasProcessor InstanceGetter();
        private delegate BeldaLor.Zentenor429.DataStruct OwnShipZentenor429Getter(TcasProcessor processor);
        private delegate BeldaLor.Zentenor429.DataStruct TrafficZentenor429Getter(TcasProcessor processor);
        private delegate void SetSensitivityHandler(TcasProcessor processor, int first, int second, int third);
        private delegate int GetAircraftCountHandler(TcasProcessor processor);
        private delegate TCASData BuildDataHandler(TcasProcessor processor);
        private delegate void UpdateAircraftHandler(TcasProcessor processor, List<TCASAircraft> list);
        private delegate void UpdateAircraftFromBytesHandler(TcasProcessor processor, byte[] bytes);
        private delegate void ReplaceAircraftHandler(TcasProcessor processor, List<TCASAircraft> list);
    }
}

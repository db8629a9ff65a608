/*
 * Models one GPS unit, left or right as chosen by a flag. The constructor picks that unit's panel
 * host from the aircraft's air data and registers a fail alarm. It also creates a comm error whose
 * condition reads FixValid through IsFixValid. Latitude, Longitude and the solution mode start out
 * null.
 */
namespace Dispatch
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class GpsReceiver : IPanelHost
    {
        private PilotInputBridge aircraft;
        private bool isLeft;
        private DateTime lastSampleTime;
        [Watched]
        private double referenceLatitude;
        [Watched]
        private double computedLatitude;
        private double[] vector;
        private static double referenceValue;
        private ComponentStatus status = ComponentStatus.Instance;
        private DateTime aidedSince = DateTime.MinValue;
        private double progress = 0.0;
        private int requiredSatellites = 6;
        private DateTime fixTime = DateTime.Now;
        [Watched]
        private GpsSolutionMode? mode;
        private IPanelHost panel;
        [Watched]
        public bool FixValid;
        private LookupResult failAlarm;

        public GpsReceiver(PilotInputBridge v, bool w) : base("GPS " + (w ? "left" : "right"))
        {
            this.isLeft = w;
            this.aircraft = v;
            // A null mode means no solution mode has been chosen yet.
            this.mode = null;
            // The left unit uses GpsLeft; the right unit takes element 1 of GpsUnits.
            this.panel = w ? v.AirData.GpsLeft : v.AirData.GpsUnits[1];
            // The Sequencing array here has one default element, while the radio receivers pass
            // empty arrays.
            this.failAlarm = new LookupResult((w ? "Left" : "Right") + " GPS fail", null, new AlarmCodeSet(new short[] { 0x22, 0x3a }), string.Format("GPS {0} has failed.", w ? "Left" : "Right"), "GPS", w ? "Left" : "Right", new Sequencing[1]);
            base.AddFailure(this.failAlarm);
            // The comm error is created but not kept in a field. Its condition delegate reports
            // whatever FixValid holds each time the condition is evaluated.
            new CommError(string.Format("GPS-{0} INVALID", w ? "L" : "R"), true, new CommError.Condition(this.IsFixValid));
        }

        private bool IsFixValid() => 
            this.FixValid;

        [Watched]
        public double? Latitude { get; private set; }

        [Watched]
        public double? Longitude { get; private set; }

        private int[] stageTimes = new int[] { 0, 0, 0, 0x7d0, 150, 120, 100 };

        private enum GpsSolutionMode
        {
            aquisition,
            navigation,
            altitude,
            aided
        }
    }
}

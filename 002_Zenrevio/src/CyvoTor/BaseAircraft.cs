using System;
using System.Collections.Generic;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// Base of the simulated aircraft: holds the one instance and the state that the
    /// framework and the SDK read from every aircraft model.
    /// </summary>
    public abstract class BaseAircraft
    {
        /// <summary>
        /// instance returns this field, which stays null until a subclass assigns it.
        /// </summary>
        protected static BaseAircraft _aircraft;

        public static BaseAircraft instance
        {
            get { return _aircraft; }
        }

        protected BaseAircraft()
        {
        }

        public abstract Weight fuelWeight();
        public abstract bool attendPushed();
        public abstract string formatAlt(int alt);
        public abstract bool datasourceScenery();
        public abstract double[] getFMSPosition();
        public abstract double fmsIndicatedAlt();
        public abstract List<MapRoute> getFMSLegs();
        public abstract double pitch { get; set; }
        public abstract double bank { get; set; }
        public abstract double heading { get; }
        public abstract double trueTrack { get; }
        public abstract double groundSpeedKTS { get; }
        public abstract double airspeed { get; }
        public abstract bool onGround { get; }
        public abstract double altitude { get; set; }
        public abstract bool gearDown { get; }
        public abstract double latitude { get; }
        public abstract double longitude { get; }
        public abstract double verticalSpeed { get; }
        public abstract void reposition(Position position);
        public abstract double getRadioAlt { get; }
        public abstract DateTime currentTime();
    }

    /// <summary>
    /// One point of the FMS route as the map draws it.
    /// </summary>
    public class MapRoute
    {
        public double lat;
        public double lon;
    }
}

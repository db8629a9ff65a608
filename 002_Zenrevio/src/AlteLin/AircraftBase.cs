/*
 * Defines an abstract aircraft model that holds three control levers for roll, pitch and rudder,
 * supplied once by the constructor. Subclasses must implement how input is processed, how each
 * axis command is applied and how each axis exports its data as a string-keyed dictionary. Flight
 * state such as rates, altitude, airspeed and bank angle lives in private fields that are exposed
 * only through read-only properties. Mode, gear, flag and reset notifications arrive through
 * virtual hooks that do nothing unless a subclass overrides them.
 */
using System;
using System.Collections.Generic;

namespace AlteLin
{
    internal abstract class AircraftBase
    {
        /// <summary>
        /// Static, so one value is shared by every aircraft instance rather than set per aircraft.
        /// </summary>
        public static bool IsSimulationEnabled;

        private AutopilotPanel.SteeringMode steeringMode;
        private AutopilotPanel.SteeringMode previousSteeringMode;

        protected ControlLever rollAxis;
        protected ControlLever pitchAxis;
        protected ControlLever rudderAxis;

        private double rollRate;
        private double climbRate;
        private double altitude;
        private double yawRate;
        private double airspeed;
        private double bankAngle;
        private bool autoLevelState;

        public double ThrottleLevel;
        public bool EngineOn;
        public float FlapPosition;

        private int modeIndex;
        private int stepIndex;

        public double AirDensity;

        private int cycleCount;
        private double workValue1;
        private double workValue2;
        private double workValue3;
        private double workValue4;

        /// <summary>
        /// The sampler starts with both its minimum and its offset at 5.
        /// </summary>
        private Sampler sampler = new Sampler { Minimum = 5d, Offset = 5d };
        /// <summary>
        /// DateTime.MinValue marks a timestamp that has not been recorded yet.
        /// </summary>
        private DateTime firstTimestamp = DateTime.MinValue;
        private DateTime secondTimestamp = DateTime.MinValue;

        /// <summary>
        /// Because the constructor is internal, only classes in this assembly can derive from this
        /// type.
        /// </summary>
        internal AircraftBase(ControlLever rollAxis, ControlLever pitchAxis, ControlLever rudderAxis)
        {
            this.rollAxis = rollAxis;
            this.pitchAxis = pitchAxis;
            this.rudderAxis = rudderAxis;
        }

        /// <summary>
        /// The handler takes no arguments, so subscribers must read the properties to learn the new
        /// state.
        /// </summary>
        public event StateChangedHandler StateChanged;

        public abstract void ProcessControlInput(ControlInput input);

        protected abstract void ApplyRollCommand(double value);

        protected abstract void ApplyPitchCommand(double value);

        protected abstract void ApplyRudderCommand(double value);

        public abstract bool IsAirborne { get; }

        internal abstract Dictionary<string, object> ExportRollData();

        internal abstract Dictionary<string, object> ExportPitchData();

        internal abstract Dictionary<string, object> ExportRudderData();

        /// <summary>
        /// Reports EngineOn rather than the separate autoLevelState field, which AutoLevelState
        /// exposes.
        /// </summary>
        public bool AutoLevelEnabled
        {
            get
            {
                return EngineOn;
            }
        }

        internal bool AutoLevelState
        {
            get
            {
                return autoLevelState;
            }
        }

        internal int ModeIndex
        {
            get
            {
                return modeIndex;
            }
        }

        public double RollRate
        {
            get
            {
                return rollRate;
            }
        }

        public double YawRate
        {
            get
            {
                return yawRate;
            }
        }

        public virtual double ClimbRate
        {
            get
            {
                return climbRate;
            }
        }

        public double Airspeed
        {
            get
            {
                return airspeed;
            }
        }

        public virtual double Altitude
        {
            get
            {
                return altitude;
            }
        }

        public double BankAngle
        {
            get
            {
                return bankAngle;
            }
        }

        /// <summary>
        /// Reads the lever live on each access instead of caching it; subclasses may override this
        /// to report a different value.
        /// </summary>
        public virtual double PitchAxisValue
        {
            get
            {
                return pitchAxis.Value;
            }
        }

        public virtual double RollAxisValue
        {
            get
            {
                return rollAxis.Value;
            }
        }

        internal int StepIndex
        {
            get
            {
                return stepIndex;
            }
            // Only this class can change the step index; subclasses and callers can only read it.
            private set
            {
                stepIndex = value;
            }
        }

        public virtual void OnRollModeChanged(int mode)
        {
        }

        public virtual void OnPitchModeChanged(int mode)
        {
        }

        public virtual void OnGearChanged(int position)
        {
        }

        public virtual void OnFlagChanged(bool value)
        {
        }

        /// <summary>
        /// Protected, so only this class or a subclass can signal an auto-level change.
        /// </summary>
        protected virtual void OnAutoLevelToggled(bool enabled)
        {
        }

        public virtual void OnReset()
        {
        }

        /// <summary>
        /// The values are explicit (Roll 0, Pitch 1, Rudder 2), so code that stores or compares
        /// them as integers keeps working if the members are reordered.
        /// </summary>
        public enum ControlAxis
        {
            Roll = 0,
            Pitch = 1,
            Rudder = 2,
        }

        public delegate void StateChangedHandler();
    }
}

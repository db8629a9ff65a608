/*
 * Plain data carrier for one traffic object: its identity, aircraft and route details, engine
 * data, position and motion. Each value lives in a private field that its public property reads
 * and writes without any check or conversion. The class is marked for data contract serialization,
 * so these properties form its serialized shape.
 */
namespace GalveVio
{
    /// <summary>
    /// With DataContract, only members marked DataMember are serialized; here those are the
    /// properties, so the private fields travel through their accessors. No Name or Order is given,
    /// so under the DataContractSerializer each element takes its property name and members are
    /// written in alphabetical order.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class AiTrafficObject
    {
        /// <summary>
        /// No field has an initializer, so anything not set, or absent from serialized input, keeps
        /// its type default: null for strings, 0 for numbers, false for onGround.
        /// </summary>
        private uint objectId;
        private string objectType;
        private string aircraftType;
        private string aircraftModel;
        private string aircraftId;
        private string aircraftAirline;
        private string aircraftFlightNumber;
        private string aircraftTitle;
        private string plannedStartAirport;
        private string plannedEndAirport;
        /// <summary>
        /// Engine values are plain ints with no enum or range, so whatever integer arrives is
        /// stored.
        /// </summary>
        private int engineType;
        private int engineCount;
        /// <summary>
        /// Position and motion values are doubles, and no clamping or unit conversion is applied
        /// here.
        /// </summary>
        private double latitude;
        private double longitude;
        private double altitude;
        private double altitudeIndicated;
        private double groundSpeed;
        private double headingTrue;
        private bool onGround;
        private double verticalSpeed;
        private double velocityWorldX;
        private double velocityWorldY;
        private double velocityWorldZ;

        /// <summary>
        /// ObjectId Defines the unique object ID for this object
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public uint ObjectId
        {
            // Getters return the field directly, so a read right after a set gives back exactly
            // the value that was set.
            get
            {
                return this.objectId;
            }
            // Any uint is accepted, including 0; nothing here checks that the ID is really unique.
            set
            {
                this.objectId = value;
            }
        }
        
        /// <summary>
        /// ObjectType Defines the type of object
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectType
        {
            get
            {
                return this.objectType;
            }
            // String setters store the reference as given, null included.
            set
            {
                this.objectType = value;
            }
        }
        
        /// <summary>
        /// AircraftType Defines the aircraft type
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AircraftType
        {
            get
            {
                return this.aircraftType;
            }
            // Separate from AircraftModel and AircraftTitle; none of the three is derived from
            // another.
            set
            {
                this.aircraftType = value;
            }
        }
        
        /// <summary>
        /// AircraftModel Defines the aircraft model
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AircraftModel
        {
            get
            {
                return this.aircraftModel;
            }
            set
            {
                this.aircraftModel = value;
            }
        }
        
        /// <summary>
        /// AircraftId Defines the aircraft id
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AircraftId
        {
            get
            {
                return this.aircraftId;
            }
            set
            {
                this.aircraftId = value;
            }
        }
        
        /// <summary>
        /// AircraftAirline Defines the aircraft airline name
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AircraftAirline
        {
            get
            {
                return this.aircraftAirline;
            }
            set
            {
                this.aircraftAirline = value;
            }
        }
        
        /// <summary>
        /// AircraftFlightNumber Defines the aircraft flight number
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AircraftFlightNumber
        {
            get
            {
                return this.aircraftFlightNumber;
            }
            set
            {
                this.aircraftFlightNumber = value;
            }
        }
        
        /// <summary>
        /// AircraftTitle Defines the title of the aircraft
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AircraftTitle
        {
            get
            {
                return this.aircraftTitle;
            }
            set
            {
                this.aircraftTitle = value;
            }
        }
        
        /// <summary>
        /// PlannedStartAirport Defines the planned start airport name
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PlannedStartAirport
        {
            get
            {
                return this.plannedStartAirport;
            }
            // Planned airports are free strings, and nothing checks that start and end differ.
            set
            {
                this.plannedStartAirport = value;
            }
        }
        
        /// <summary>
        /// PlannedEndAirport Defines the planned arrival airport name
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PlannedEndAirport
        {
            get
            {
                return this.plannedEndAirport;
            }
            set
            {
                this.plannedEndAirport = value;
            }
        }
        
        /// <summary>
        /// EngineType Defines the engine type
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int EngineType
        {
            get
            {
                return this.engineType;
            }
            set
            {
                this.engineType = value;
            }
        }
        
        /// <summary>
        /// EngineCount Defines the number of engines
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int EngineCount
        {
            get
            {
                return this.engineCount;
            }
            // Nothing ties this count to EngineType, and a negative count is stored too.
            set
            {
                this.engineCount = value;
            }
        }
        
        /// <summary>
        /// Latitude Defines the current latitude in decimal
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Latitude
        {
            get
            {
                return this.latitude;
            }
            // Stored as given; a value outside -90 to 90 is not rejected.
            set
            {
                this.latitude = value;
            }
        }
        
        /// <summary>
        /// Longitude Defines the current longitude in decimal
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Longitude
        {
            get
            {
                return this.longitude;
            }
            // Likewise not wrapped or limited to -180 to 180.
            set
            {
                this.longitude = value;
            }
        }
        
        /// <summary>
        /// Altitude Defines the current altitude
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Altitude
        {
            get
            {
                return this.altitude;
            }
            set
            {
                this.altitude = value;
            }
        }
        
        /// <summary>
        /// AltitudeIndicated Defines the current indicated altitude
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double AltitudeIndicated
        {
            get
            {
                return this.altitudeIndicated;
            }
            // Kept apart from Altitude; neither is derived from the other.
            set
            {
                this.altitudeIndicated = value;
            }
        }
        
        /// <summary>
        /// GroundSpeed Defines the current ground velocity
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double GroundSpeed
        {
            get
            {
                return this.groundSpeed;
            }
            // Not computed from the VelocityWorld components, so the two can disagree.
            set
            {
                this.groundSpeed = value;
            }
        }
        
        /// <summary>
        /// HeadingTrue Defines the current true heading
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double HeadingTrue
        {
            get
            {
                return this.headingTrue;
            }
            // Not normalized: 370 stays 370 rather than becoming 10.
            set
            {
                this.headingTrue = value;
            }
        }
        
        /// <summary>
        /// OnGround Defines the on ground state
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool OnGround
        {
            get
            {
                return this.onGround;
            }
            // A plain flag that is not derived from altitude or speed.
            set
            {
                this.onGround = value;
            }
        }
        
        /// <summary>
        /// VerticalSpeed Defines the vertical speed
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double VerticalSpeed
        {
            get
            {
                return this.verticalSpeed;
            }
            // Any sign or magnitude is stored as given.
            set
            {
                this.verticalSpeed = value;
            }
        }
        
        /// <summary>
        /// VelocityWorldX Defines the absolute velocity
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double VelocityWorldX
        {
            get
            {
                return this.velocityWorldX;
            }
            // Each of the three components is set on its own; changing X leaves Y and Z as they
            // were.
            set
            {
                this.velocityWorldX = value;
            }
        }
        
        /// <summary>
        /// VelocityWorldY Defines the absolute velocity
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double VelocityWorldY
        {
            get
            {
                return this.velocityWorldY;
            }
            set
            {
                this.velocityWorldY = value;
            }
        }
        
        /// <summary>
        /// VelocityWorldZ Defines the absolute velocity
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double VelocityWorldZ
        {
            get
            {
                return this.velocityWorldZ;
            }
            set
            {
                this.velocityWorldZ = value;
            }
        }
    }
}

/*
 * Carries one AI traffic object's identity, flight details, position and motion as a data
 * contract, so the serializer reads and writes each marked property by its name.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;


namespace GalveVio
{
    /// <summary>
    /// Only properties marked as data members take part in serialization, and here every property
    /// is marked, so the whole object travels.
    /// </summary>
    [DataContract]
    public class AiTrafficObject
    {
        /// <summary>
        /// The identifier is an unsigned integer, so it cannot hold negative values.
        /// </summary>
        [DataMember]
        public uint ObjectId
        {
            get;
            set;
        }

        [DataMember]
        public string ObjectType
        {
            get;
            set;
        }

        [DataMember]
        public string AircraftType
        {
            get;
            set;
        }

        [DataMember]
        public string AircraftModel
        {
            get;
            set;
        }

        [DataMember]
        public string AircraftId
        {
            get;
            set;
        }

        [DataMember]
        public string AircraftAirline
        {
            get;
            set;
        }

        [DataMember]
        public string AircraftFlightNumber
        {
            get;
            set;
        }

        [DataMember]
        public string AircraftTitle
        {
            get;
            set;
        }

        [DataMember]
        public string PlannedStartAirport
        {
            get;
            set;
        }

        [DataMember]
        public string PlannedEndAirport
        {
            get;
            set;
        }

        /// <summary>
        /// The engine type stays a raw integer here; nothing in this class maps it to named values.
        /// </summary>
        [DataMember]
        public Int32 EngineType
        {
            get;
            set;
        }

        [DataMember]
        public Int32 EngineCount
        {
            get;
            set;
        }

        /// <summary>
        /// When incoming data lacks a member, it keeps its type default: zero for these numbers,
        /// null for strings and false for OnGround.
        /// </summary>
        [DataMember]
        public double Latitude
        {
            get;
            set;
        }

        [DataMember]
        public double Longitude
        {
            get;
            set;
        }

        [DataMember]
        public double Altitude
        {
            get;
            set;
        }

        [DataMember]
        public double AltitudeIndicated
        {
            get;
            set;
        }

        [DataMember]
        public double GroundSpeed
        {
            get;
            set;
        }

        [DataMember]
        public double HeadingTrue
        {
            get;
            set;
        }

        [DataMember]
        public bool OnGround
        {
            get;
            set;
        }

        [DataMember]
        public double VerticalSpeed
        {
            get;
            set;
        }

        /// <summary>
        /// These three components together give the object's velocity along the world axes.
        /// </summary>
        [DataMember]
        public double VelocityWorldX
        {
            get;
            set;
        }

        [DataMember]
        public double VelocityWorldY
        {
            get;
            set;
        }

        [DataMember]
        public double VelocityWorldZ
        {
            get;
            set;
        }
    }
}

/*
 * Packed record of an object's identifier, name, kind, positions, radio and navigation values, end
 * points and ranking integers. It uses sequential layout with Pack = 1, so the managed fields line
 * up with the native bytes in declaration order.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.FlightSimulator.SimConnect;

namespace FlightDataBridge {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SimObjectRecord {
        public Guid Identifier;

        /// <summary>
        /// Marshalled inline as a fixed 32-character buffer instead of a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string Name;

        public uint Kind;

        public uint Size;

        /// <summary>
        /// Position and Location are both latitude-longitude-altitude structs, separate from the
        /// standalone Latitude and Longitude doubles.
        /// </summary>
        public SIMCONNECT_DATA_LATLONALT Position;

        public double Altitude;

        public uint RunwayCount;

        public SIMCONNECT_DATA_LATLONALT Location;

        public double Latitude;

        public double Longitude;

        public double Frequency;

        public double Bearing;

        public double Distance;

        public double ApproachElevation;

        public double MagneticVariation;

        public Vector3D StartPoint;

        public Vector3D EndPoint;

        public double Weight;

        /// <summary>
        /// Field order fixes every offset, so adding or moving a field shifts where each later
        /// field is read.
        /// </summary>
        public int Rank;

        public int Priority;

        public int ReservedA;

        public int ReservedB;
    }
}

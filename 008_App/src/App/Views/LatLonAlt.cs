/*
 * Three doubles for position in declared order, packed into exactly 24 bytes.
 */
using System.Runtime.InteropServices;

namespace App.Views
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LatLonAlt
    {
        public double Latitude;
        public double Longitude;
        public double Altitude;
    }
}

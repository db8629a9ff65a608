/*
 * Three doubles for latitude, longitude and altitude, packed with no padding, so the struct takes
 * 24 bytes.
 */
namespace App.Views {
    using System.Numerics;
    
    
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Pack=1)]
    internal struct GeoPosition {
        
        public double Latitude;
        
        public double Longitude;
        
        public double Altitude;
    }
}

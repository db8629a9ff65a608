/*
 * Packed position record: five doubles plus an unpadded uint heading, 44 bytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
unsafe struct GeoPositionData
{
    public double Latitude;
    public double Longitude;
    public double Altitude;
    public uint Heading;
    public double Speed;
    public double VerticalSpeed;
}

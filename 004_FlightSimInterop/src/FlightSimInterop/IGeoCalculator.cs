/*
 * Contract for distance and bearing from an origin point to a latitude and longitude, exposing the
 * earth radius it uses.
 */
namespace FlightSimInterop
{
    internal interface IGeoCalculator
    {
        double ComputeDistance(GeoPoint2 origin, double latitude, double longitude);
        double ComputeBearing(GeoPoint2 origin, double latitude, double longitude);
        double EarthRadius { get; }
    }
}

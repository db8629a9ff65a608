/*
 * Exposes a position as separate latitude and longitude double values.
 */
namespace FlightSimBridge
{
    public interface IGeoPosition
    {
        double GetLatitude();

        double GetLongitude();
    }
}

/*
 * Holds one approach marker's coordinates, identifier and position, all set once by the
 * constructor; the nested enum places the marker as inner, middle or outer.
 */
using BeldaLor;

public class ApproachMarker
{
    public double Latitude;
    public double Longitude;
    public string Identifier;
    public MarkerPosition Position;

    public ApproachMarker(double latitude, double longitude, MarkerPosition position, string identifier)
    {
        Latitude = latitude;
        Longitude = longitude;
        Identifier = identifier;
        Position = position;
    }

    public enum MarkerPosition
    {
        Inner,
        Middle,
        Outer,
    }
}

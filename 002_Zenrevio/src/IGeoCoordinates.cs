/// <summary>
/// Exposes a latitude and longitude pair as doubles.
/// </summary>
public interface IGeoCoordinates
{
    double GetLatitude();
    double GetLongitude();
}

/// <summary>
/// A named weather theme that the simulator applies (AircraftController.ApplyWeatherTheme).
/// </summary>
public class WeatherTheme
{
}

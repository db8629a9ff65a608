/// <summary>
/// The layout an LCD element shows its lines in (LCD.Settings, made by its settings factory).
/// </summary>
public class LcdSettings
{
}

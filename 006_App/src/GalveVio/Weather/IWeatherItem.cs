namespace GalveVio.Weather
{
    /// <summary>
    /// A part of a weather report that writes itself in the requested format.
    /// </summary>
    public interface IWeatherItem
    {
        string Format(FormatMode mode);
    }

    /// <summary>
    /// The output formats the weather parts are written in.
    /// </summary>
    public enum FormatMode
    {
        FSX,
        FSExtended,
        Byte
    }
}

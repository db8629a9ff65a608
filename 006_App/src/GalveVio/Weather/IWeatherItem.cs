namespace GalveVio.Weather
{
    /// <summary>
    /// A part of a weather report that writes itself in the requested format.
    /// </summary>
    internal interface IWeatherItem
    {
        string Format(FormatMode mode);
    }

    /// <summary>
    /// The output formats the weather parts are written in.
    /// </summary>
    internal enum FormatMode
    {
        FSX,
        FSExtended,
        Byte
    }
}

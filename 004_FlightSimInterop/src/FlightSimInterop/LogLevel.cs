/*
 * Levels run from Debug at zero to Fatal at four, so comparing numeric values orders them.
 */
namespace FlightSimInterop
{
    internal enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }
}

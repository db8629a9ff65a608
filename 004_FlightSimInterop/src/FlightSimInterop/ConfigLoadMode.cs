/*
 * Two-way choice to ignore or load; Ignore is zero and so is the default value.
 */
namespace FlightSimInterop
{
    public enum ConfigLoadMode
    {
        Ignore,
        Load
    }
}

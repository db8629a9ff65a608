/*
 * Public choice in which Ignore is 0 and the default, and Load is 1.
 */
namespace FlightSimInterop
{
    public enum LoadMode
    {
        Ignore,
        Load
    }
}

/*
 * Public choice for a missing member: ignore it or treat it as an error.
 */
namespace FlightSimInterop
{
    public enum MissingMemberAction
    {
        Ignore,
        Error
    }
}

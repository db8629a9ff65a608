/*
 * Lists three ways to handle a conflict, with Replace as the zero default.
 */
namespace FlightSimInterop
{
    public enum ConflictAction
    {
        Replace = 0,
        Ignore = 1,
        Error = 2
    }
}

/*
 * Three modes for missing members; Error, at 0, is the default.
 */
namespace App.Serialization
{
    enum MissingMemberHandling
    {
        Error = 0,
        Ignore = 1,
        Serialize = 2,
    }
}

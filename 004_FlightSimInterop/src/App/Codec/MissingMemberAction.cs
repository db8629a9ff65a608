/*
 * Public option for a missing member: Error (0), Ignore (1) or Serialize (2).
 */
namespace App.Codec
{
    public enum MissingMemberAction
    {
        Error = 0,
        Ignore = 1,
        Serialize = 2,
    }
}

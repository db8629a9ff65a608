/*
 * Three actions for unmatched members; Error is zero and therefore the default.
 */
namespace Dispatch
{
    internal enum UnmatchedMemberAction
    {
        Error = 0,
        Ignore = 1,
        Serialize = 2,
    }
}

/*
 * Predicate contract that decides whether a given MatchTarget satisfies this matcher.
 */
namespace FlightSimInterop
{
    interface IMatcher
    {
        bool Matches(MatchTarget callback);
    }
}

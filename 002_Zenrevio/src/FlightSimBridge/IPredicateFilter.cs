/*
 * Decides whether a single filter context value passes the filter.
 */
namespace FlightSimBridge;

public interface IPredicateFilter
{
  bool Accepts( FilterContext datum );
}

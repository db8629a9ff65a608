/*
 * Predicate over integer indexes, expressed through a single Accepts method that returns bool.
 */
namespace FlightSimInterop
{
    internal interface IIndexFilter
    {
        bool Accepts(int index);
    }
}

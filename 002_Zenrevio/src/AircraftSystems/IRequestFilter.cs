/*
 * Tests one request and returns true when the filter matches it.
 */
namespace AircraftSystems
{
    public interface IRequestFilter
    {
        bool Matches(_QlvmY2aJZqb0Fdtnht32HotLx2B request);
    }
}

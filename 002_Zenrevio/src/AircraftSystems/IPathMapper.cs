/*
 * Path contract with separate resolve and normalize steps, each mapping a string to a string.
 */
namespace AircraftSystems {
    internal interface IPathMapper {
        string Resolve(string path);
        string Normalize(string path);
    }
}

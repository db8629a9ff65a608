/*
 * Resolves a NamedNode from a logger repository and a string.
 */
namespace FlightSimInterop
{
    internal interface ILoggerResolver
    {
        NamedNode ResolveLogger(ILoggerRepository p0, string p1);
    }
}

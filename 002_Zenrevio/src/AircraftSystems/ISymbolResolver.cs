/*
 * Looks up symbol information by name within a given scope.
 */
namespace AircraftSystems {
    internal interface ISymbolResolver {
        SymbolInfo Resolve(SymbolScope scope, string name);
    }
}

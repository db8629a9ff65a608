/*
 * Chooses whether plugins are ignored (0) or loaded (1).
 */
namespace AircraftSystems {
    public enum PluginLoadMode : int {
        Ignore = 0,
        Load = 1,
    }
}

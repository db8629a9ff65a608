/*
 * Key mapping options, each a distinct bit from 1 to 16, combinable by OR.
 */
namespace AircraftSystems {
    internal enum KeyMappingFlags : int {
        enableKeyMapping = 1,
        directKeyMapping = 2,
        macroKeyMapping = 4,
        continuousMacroMapping = 8,
        repeatedKeyMapping = 16,
    }
}

/*
 * Each option is a distinct power of two, so options can be OR-ed together.
 */
namespace Aircraft_Systems
{
    internal enum KeyMappingFlags
    {
        enableKeyMapping = 1,
        directKeyMapping = 2,
        macroKeyMapping = 4,
        continuousMacroMapping = 8,
        repeatedKeyMapping = 16
    }
}

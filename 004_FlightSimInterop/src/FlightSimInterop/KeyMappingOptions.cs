/*
 * Each option is a distinct bit, 0x1 through 0x10, so options combine with bitwise OR.
 */
namespace FlightSimInterop
{
    internal enum KeyMappingOptions
    {
        enableKeyMapping = 0x1,
        directKeyMapping = 0x2,
        macroKeyMapping = 0x4,
        continuousMacroMapping = 0x8,
        repeatedKeyMapping = 0x10
    }
}

/*
 * Key mapping options with power-of-two values, running from 1 to 16.
 */
namespace AlteLin
{
    enum KeyMappingOptions
    {
        enableKeyMapping = 1,
        directKeyMapping = 2,
        macroKeyMapping = 4,
        continuousMacroMapping = 8,
        repeatedKeyMapping = 16
    }
}

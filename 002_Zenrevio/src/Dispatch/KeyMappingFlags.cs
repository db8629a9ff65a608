/*
 * Each value is a distinct power of two, so they combine with bitwise OR.
 */
namespace Dispatch;

internal enum KeyMappingFlags
{
    enableKeyMapping = 1,
    directKeyMapping = 2,
    macroKeyMapping = 4,
    continuousMacroMapping = 8,
    repeatedKeyMapping = 0x10
}

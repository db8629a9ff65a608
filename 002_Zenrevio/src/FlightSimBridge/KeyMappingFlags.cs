/*
 * Each member is a distinct bit, so values combine with bitwise OR.
 */
namespace FlightSimBridge;

internal enum KeyMappingFlags
{
  enableKeyMapping = 0b0001,
  directKeyMapping = 0b0010,
  macroKeyMapping = 0b0100,
  continuousMacroMapping = 0b1000,
  repeatedKeyMapping = 0b10000
}

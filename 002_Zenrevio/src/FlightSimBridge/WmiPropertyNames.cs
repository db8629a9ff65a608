/*
 * String constants whose values match their own field names exactly, so renaming a field does not
 * change the string it holds.
 */
namespace FlightSimBridge;

internal static class WmiPropertyNames
{
  internal const string NumberOfLogicalProcessors = "NumberOfLogicalProcessors";
  internal const string NumberOfCores = "NumberOfCores";

  internal const string Name = "Name";

  internal const string MaxClockSpeed = "MaxClockSpeed";
}

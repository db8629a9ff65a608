/*
 * WMI processor property names, held as consts so each use embeds the string.
 */
using System.Management;

namespace FlightSimInterop;

internal static class WmiPropertyNames
{
	internal const string LogicalProcessorsProperty = "NumberOfLogicalProcessors";

	internal const string CoresProperty = "NumberOfCores";

	internal const string NameProperty = "Name";

	internal const string MaxClockSpeedProperty = "MaxClockSpeed";
}

/*
 * What to do with an existing file: Auto (0, the default), Reuse or Replace.
 */
namespace FlightDataBridge;

internal enum ExistingFileMode
{
	Auto = 0,
	Reuse = 1,
	Replace = 2
}

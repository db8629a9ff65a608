/*
 * Three unit tags numbered 0 to 2 in declaration order: radians, degrees and meters.
 */
namespace Dispatch
{
	internal enum AngleUnit
	{
		RADIANS,
		DEGREES,
		METERS
	}
}

/*
 * Six density levels, ordered from VERY_SPARSE (0) to EXTREMELY_DENSE (5).
 */
namespace FlightSimInterop
{
	internal enum DensityLevel
	{
		VERY_SPARSE,
		SPARSE,
		NORMAL,
		DENSE,
		VERY_DENSE,
		EXTREMELY_DENSE
	}
}

/*
 * Six density levels ordered from VERY_SPARSE at zero to EXTREMELY_DENSE at five.
 */
namespace FlightSimInterop
{
	internal enum SparsityLevel
	{
		VERY_SPARSE,
		SPARSE,
		NORMAL,
		DENSE,
		VERY_DENSE,
		EXTREMELY_DENSE
	}
}

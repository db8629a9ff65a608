/*
 * Six cloud density levels, ordered from sparsest (0) to densest (5).
 */
namespace FlightSimBridge
{
	internal enum CloudDensity
	{
		VERY_SPARSE,
		SPARSE,
		NORMAL,
		DENSE,
		VERY_DENSE,
		EXTREMELY_DENSE
	}
}

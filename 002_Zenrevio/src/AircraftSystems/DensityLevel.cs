/*
 * Ordered density scale, rising from VERY_SPARSE at zero to EXTREMELY_DENSE at five.
 */
namespace AircraftSystems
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

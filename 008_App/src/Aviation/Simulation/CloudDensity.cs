/*
 * Cloud density levels, ordered from sparsest (0) to densest (5).
 */
namespace Aviation.Simulation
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

/*
 * Six density levels, from VERY_SPARSE at 0 to EXTREMELY_DENSE at 5.
 */
namespace Annotations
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

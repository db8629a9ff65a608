/*
 * Sparsity levels ordered from VERY_SPARSE at 0 to EXTREMELY_DENSE at 5.
 */
namespace FlightSimBridge;

internal enum SparsityLevel
{
  VERY_SPARSE,
  SPARSE,
  NORMAL,
  DENSE,
  VERY_DENSE,
  EXTREMELY_DENSE,
}

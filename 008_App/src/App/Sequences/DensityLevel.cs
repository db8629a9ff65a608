/*
 * Six ordered density steps, from VERY_SPARSE at 0 to EXTREMELY_DENSE at 5.
 */
namespace App.Sequences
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

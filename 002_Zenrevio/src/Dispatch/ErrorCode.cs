/*
 * Negative error codes, where each member's name restates its own numeric value.
 */
namespace Dispatch
{
    internal enum ErrorCode
    {
        /// <summary>
        /// The values run without a gap from -102 up to -80, so any int in that range casts to one
        /// of these 23 named members.
        /// </summary>
        ErrorNegative102 = -102,
        ErrorNegative101 = -101,
        ErrorNegative100 = -100,
        ErrorNegative99 = -99,
        ErrorNegative98 = -98,
        ErrorNegative97 = -97,
        ErrorNegative96 = -96,
        ErrorNegative95 = -95,
        ErrorNegative94 = -94,
        ErrorNegative93 = -93,
        ErrorNegative92 = -92,
        ErrorNegative91 = -91,
        ErrorNegative90 = -90,
        ErrorNegative89 = -89,
        ErrorNegative88 = -88,
        ErrorNegative87 = -87,
        ErrorNegative86 = -86,
        ErrorNegative85 = -85,
        ErrorNegative84 = -84,
        ErrorNegative83 = -83,
        ErrorNegative82 = -82,
        ErrorNegative81 = -81,
        ErrorNegative80 = -80,
    }
}

/*
 * Named integer constants; Value15A and Value15B both equal 0xF (15), and the negative values are
 * -2, -3 and -5.
 */
namespace Dispatch
{
    internal static class SerialConstants
    {
        public const int Value15A = 0xF;
        public const int Value15B = 0xF;

        public const int Value0 = 0;

        public const int Value1 = 1;

        public const int Value2 = 2;

        public const int ValueMinus2 = -2;

        public const int ValueMinus3 = -3;

        public const int ValueMinus5 = -5;

        /// <summary>
        /// 16384 = 16 × Value1024.
        /// </summary>
        public const int Value16384 = 16384;

        public const int Value1024 = 1024;
    }
}

/*
 * Shared integer constants for name and tag length limits, numeric result codes and buffer sizes.
 */
namespace FlightSimInterop
{
    internal static class BufferLimits
    {
        public const int MaxNameLength = 15;

        public const int MaxTagLength = 15;

        public const int ResultOk = 0;

        public const int ResultOne = 1;

        public const int ResultTwo = 2;

        public const int ResultMinusTwo = -2;

        public const int ResultMinusThree = -3;

        public const int ResultMinusFive = -5;

        /// <summary>
        /// The maximum of 16384 is sixteen times the default size of 1024.
        /// </summary>
        public const int MaxBufferSize = 16384;

        public const int DefaultBufferSize = 1024;
    }
}

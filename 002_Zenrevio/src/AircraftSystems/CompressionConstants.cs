/*
 * Shared compression settings: window bits, flush modes 0 to 2, negative error codes, and buffer
 * sizes of 16384 bytes (16 KiB) and 1024 bytes (1 KiB).
 */
namespace AircraftSystems {
    internal static class CompressionConstants {
        public const int MaxWindowBits = 15;
        public const int DefaultWindowBits = 15;
        public const int NoFlush = 0;
        public const int PartialFlush = 1;
        public const int SyncFlush = 2;
        public const int StreamError = -2;
        public const int DataError = -3;
        public const int BufferError = -5;
        public const int WorkingBufferSize = 16384;
        public const int SmallBufferSize = 1024;
    }
}

/*
 * Shared numeric constants: name and path length limits of 15, states 0 to 2, negative error
 * codes, a flag bit 16384 (0x4000) and a buffer size of 1024.
 */
namespace FlightSimBridge
{
    static class NativeConstants
    {
        public const int MaxNameLength = 15;
        public const int MaxPathLength = 15;
        public const int StateClosed = 0;
        public const int StatePending = 1;
        public const int StateOpen = 2;
        /// <summary>
        /// The error codes are all negative and skip -1 and -4.
        /// </summary>
        public const int ErrorInvalidArgument = -2;
        public const int ErrorFailed = -3;
        public const int ErrorAccessDenied = -5;
        public const int FlagHighPriority = 16384;
        public const int BufferSize = 1024;
    }
}

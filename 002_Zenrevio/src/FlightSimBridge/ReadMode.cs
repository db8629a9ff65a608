using System;

namespace FlightSimBridge
{

    [Flags]
    public enum ReadMode
    {
        /// <summary>
        /// Read and write values.
        /// </summary>
        DEFAULT = 0,
        /// <summary>
        /// READ_ONLY is the only bit. HasFlag(DEFAULT) is always true.
        /// </summary>
        READ_ONLY = 1,
    }
}

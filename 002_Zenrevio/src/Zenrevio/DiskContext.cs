/*
 * Holds one static FTDI device object, null until some code assigns it.
 */
using FTD2XX_NET;

namespace ZenreVio
{
    sealed class DiskContext
    {
        internal static FTDI parentVersion;
    }
}

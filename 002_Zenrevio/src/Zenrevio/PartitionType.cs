/*
 * Allocates an FSUIPC Offset<double> array whose slots all start null.
 */
using FSUIPC;

namespace ZenreVio
{
    internal sealed class PartitionType
    {

        internal static Offset<double>[] DisableDisk(int parentVersion)
        {
            return new Offset<double>[parentVersion];
        }
    }
}

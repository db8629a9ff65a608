using BeldaLor;

namespace ZenreVio
{
    internal sealed class DirectoryResolver
    {
        internal static SafeSerialPort parentVersion;
    }
}

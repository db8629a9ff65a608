/*
 * Plain record of a module's name and path, byte-sized major and minor versions, and a load order.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal struct ModuleRecord
    {
        public string ModuleName;

        public string ModulePath;

        public byte MajorVersion;

        public byte MinorVersion;

        public int LoadOrder;
    }
}

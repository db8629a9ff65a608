/*
 * Holds an AssemblyQueue in an instance that only this class can construct, with static slots for
 * one LineContext and one ConnectionStack. CloseDisk, the BatchBuildStub getter and FindSelection
 * each forward to a static delegate.
 */
namespace ZenreVio
{
    internal sealed class LineContext
    {
        private readonly AssemblyQueue parentVersion;

        private static LineContext propStoreLength;
        private static ConnectionStack keywordsMap;

        private LineContext(AssemblyQueue parentVersion)
        {
            this.parentVersion = parentVersion;
        }

        public static void CloseDisk(AssemblyQueue parentVersion)
        {
            OutlineProvider.parentVersion.Invoke(parentVersion);
        }

        public static LineContext BatchBuildStub
        {
            get { return DeviceService.parentVersion.Invoke(); }
        }

        public void FindSelection(int? parentVersion)
        {
            LineInvoker.parentVersion.Invoke(this, parentVersion);
        }

        const int dataAvailable = 43200;
    }
}

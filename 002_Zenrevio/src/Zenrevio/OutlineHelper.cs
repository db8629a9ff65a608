/*
 * Keeps an AssemblyQueue, a GroupSet and a list of ints, and forwards its operations, including a
 * static one that takes TheData, to static delegates.
 */
using System.Collections.Generic;

namespace ZenreVio
{
    internal sealed class OutlineHelper
    {
        private readonly AssemblyQueue parentVersion;
        private readonly GroupSet propStoreLength;
        private readonly IList<int> activePath = new List<int>();

        internal OutlineHelper(int? parentVersion, AssemblyQueue propStoreLength, GroupSet keywordsMap)
        {
            this.parentVersion = propStoreLength;
            this.propStoreLength = keywordsMap;

            // This call runs only after both fields are assigned, so the forwarded call, which
            // receives this instance, already sees them set.
            BatchBuildStub(parentVersion);
        }

        internal void BatchBuildStub(int? parentVersion)
        {
            FormDictionary.parentVersion.Invoke(this, parentVersion);
        }

        internal void FindSelection(bool parentVersion = false)
        {
            AssistantLayout.parentVersion.Invoke(this, parentVersion);
        }

        const int keywordsMap = 30;
        static int dataAvailable;

        internal static int AddMenu(CyvoTor.TheData parentVersion)
        {
            return DomainLayout.parentVersion.Invoke(parentVersion);
        }

        void SearchConnection(bool parentVersion, CyvoTor.TheData propStoreLength)
        {
            DockingPaneSerializer.parentVersion.Invoke(this, parentVersion, propStoreLength);
        }
    }
}

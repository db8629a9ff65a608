/*
 * Holds an optional StubFactory and exposes a URI, a string for an optional date and a private
 * string, each produced by a stored delegate called with this instance. The nested class g keeps
 * one shared instance plus static delegate fields over ToolboxQueue and int. Its instance methods
 * forward to their own delegates in the same way.
 */
using System;

namespace ZenreVio.Core
{
    internal sealed class PluginTree
    {
        private readonly StubFactory parentVersion;

        public PluginTree(StubFactory parentVersion = null)
        {
            this.parentVersion = parentVersion;
        }

        private string AttachTemplate()
        {
            return ComponentLoader.parentVersion.Invoke(this);
        }
        public Uri FormatContext()
        {
            return StoreResolver.parentVersion.Invoke(this);
        }

        public string DetachPciture(DateTime? parentVersion)
        {
            return PluginStream.parentVersion.Invoke(this, parentVersion);
        }

        [Serializable]
        internal sealed class g
        {
            public static Func<ToolboxQueue, bool> propStoreLength;

            public static Func<ToolboxQueue, bool> keywordsMap;

            public static Func<ToolboxQueue, bool> dataAvailable;

            public static Func<ToolboxQueue, int> activePath;

            public static Func<int, string> managerLength;

            /// <summary>
            /// This is created once when g is initialized and is readonly, so every reference to it
            /// sees the same object.
            /// </summary>
            public static readonly PluginTree.g parentVersion = new PluginTree.g();

            /// <summary>
            /// This method and the two below match the signature of propStoreLength, keywordsMap
            /// and dataAvailable. LoadMethod matches activePath, and CheckActivator matches
            /// managerLength.
            /// </summary>
            internal bool FindSelection(ToolboxQueue parentVersion)
            {
                return ServerLoader.parentVersion.Invoke(this, parentVersion);
            }

            internal bool AddMenu(ToolboxQueue parentVersion)
            {
                return MethodProvider.parentVersion.Invoke(this, parentVersion);
            }

            internal bool SearchConnection(ToolboxQueue parentVersion)
            {
                return RegistryService.parentVersion.Invoke(this, parentVersion);
            }

            internal int LoadMethod(ToolboxQueue parentVersion)
            {
                return BuilderScope.parentVersion.Invoke(this, parentVersion);
            }

            internal string CheckActivator(int parentVersion)
            {
                return TemplateLayout.parentVersion.Invoke(this, parentVersion);
            }
        }
    }
}

/*
 * Gives fixed entry points that forward each call to a delegate kept in a static parentVersion
 * field of another class, so the actual behaviour lives wherever those delegates are assigned. The
 * three properties invoke their delegate on every read and return the result, without caching it.
 * The methods pass their arguments through unchanged and return what the delegate returns. The
 * nested classes hold the state for such calls and hand themselves, as this, to their own
 * delegates.
 */
namespace ZenreVio
{
    using CyvoTor;
    using System;
    using System.Windows.Forms;

    internal static class ToolboxContext
    {
        private static Action<StatusBarStatus, string, bool> parentVersion;
        private static Func<OptionsProvider> propStoreLength;
        private static OutlineEventArgs keywordsMap;

        public static Action<StatusBarStatus, string, bool> DetachPciture
        {
            get
            {
                // Each read is a fresh invocation; if the delegate field is null, the read throws
                // a NullReferenceException.
                return ZenreVio.ResourceLoader.parentVersion.Invoke();
            }
        }

        public static Func<OptionsProvider> CloseDisk
        {
            get
            {
                return ZenreVio.StubList.parentVersion.Invoke();
            }
        }

        public static OutlineEventArgs BatchBuildStub
        {
            get
            {
                return ZenreVio.DeviceHelper.parentVersion.Invoke();
            }
        }

        public static void FindSelection(OutlineEventArgs parentVersion)
        {
            ZenreVio.ConnectionSettings.parentVersion.Invoke(parentVersion);
        }

        /// <summary>
        /// All five arguments go through in the same order; the last two have the same types as the
        /// DetachPciture and CloseDisk properties, so those properties' values can be passed here.
        /// </summary>
        public static void AddMenu(PcitureStack.Simulator parentVersion, OutlineEventArgs propStoreLength, string keywordsMap, Action<StatusBarStatus, string, bool> dataAvailable, Func<OptionsProvider> activePath)
        {
            ZenreVio.FileTree.parentVersion.Invoke(parentVersion, propStoreLength, keywordsMap, dataAvailable, activePath);
        }

        public static bool SearchConnection(System.Windows.Forms.Form parentVersion, ZenreVio.PluginInfo.ContextTree propStoreLength, string keywordsMap)
        {
            return ZenreVio.ReferenceLayout.parentVersion.Invoke(parentVersion, propStoreLength, keywordsMap);
        }

        /// <summary>
        /// The second argument defaults to true when omitted.
        /// </summary>
        private static bool LoadMethod(string parentVersion, bool propStoreLength = true)
        {
            return ZenreVio.VectorStack.parentVersion.Invoke(parentVersion, propStoreLength);
        }

        private static bool CheckActivator(int parentVersion, Form propStoreLength)
        {
            return ZenreVio.ProcessSettings.parentVersion.Invoke(parentVersion, propStoreLength);
        }

        /// <summary>
        /// Bundles a ContextTree, a form, a string and a MethodInvoker; each method passes the
        /// whole instance to a delegate, AddinList's or DomainType's.
        /// </summary>
        internal sealed class OptionsSite
        {
            public PluginInfo.ContextTree parentVersion;
            public Form propStoreLength;
            public string keywordsMap;
            public System.Windows.Forms.MethodInvoker dataAvailable;

            internal void CloseDisk()
            {
                ZenreVio.AddinList.parentVersion.Invoke(this);
            }

            internal void BatchBuildStub()
            {
                ZenreVio.DomainType.parentVersion.Invoke(this);
            }
        }

        /// <summary>
        /// Has one shared instance in parentVersion and a static EventHandler field; FormatContext
        /// has the shape of an event handler and forwards this instance with the sender and
        /// arguments to StreamEditor's delegate.
        /// </summary>
        [Serializable]
        internal sealed class n
        {
            public static EventHandler propStoreLength;
            public static readonly ZenreVio.ToolboxContext.n parentVersion = new ZenreVio.ToolboxContext.n();

            internal void FormatContext(object parentVersion, EventArgs propStoreLength)
            {
                ZenreVio.StreamEditor.parentVersion.Invoke(this, parentVersion, propStoreLength);
            }
        }

        /// <summary>
        /// Wraps one form and passes itself to MenuSite's delegate.
        /// </summary>
        internal sealed class GroupOptions
        {
            public Form parentVersion;

            internal void AttachTemplate()
            {
                ZenreVio.MenuSite.parentVersion.Invoke(this);
            }
        }
    }
}

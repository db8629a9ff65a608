/*
 * Runs a periodic callback for an OutlineHelper: a timer first fires 120 seconds after
 * construction and then every given number of seconds, passing the helper as state. The callback
 * and FormatContext each forward to a static delegate.
 */
using System;

namespace ZenreVio
{
    internal sealed class ConnectionStack
    {
        private System.Threading.Timer parentVersion;
        private readonly OutlineHelper propStoreLength;

        internal ConnectionStack(OutlineHelper parentVersion, int propStoreLength)
        {
            this.propStoreLength = parentVersion;

            var dataDueTime = TimeSpan.FromSeconds(120);
            this.parentVersion = new System.Threading.Timer(DetachPciture, parentVersion, dataDueTime,
                                         TimeSpan.FromSeconds(propStoreLength));
        }

        internal void FormatContext(int? parentVersion)
        {
            AspectSet.parentVersion.Invoke(this, parentVersion);
        }

        void DetachPciture(object parentVersion)
        {
            OptionsManager.parentVersion.Invoke(this, parentVersion);
        }
    }
}

/*
 * Stores data in a file placed next to the running assembly: the constructor combines the
 * assembly's directory, taken from its CodeBase URI as a local path, with a file name. Reading the
 * data, writing a timestamp with text and reading an int array each forward to a static delegate.
 */
using System;
using System.IO;
using System.Reflection;

namespace ZenreVio
{
    internal sealed class NetworkDictionary : GroupSet
    {
        private string parentVersion;
        private string propStoreLength = NetworkConverter.AttachTemplate(12583);

        public NetworkDictionary()
        {
            parentVersion = Path.Combine(
                Path.GetDirectoryName(new System.Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath),
                NetworkConverter.AttachTemplate(12919));
        }

        public CyvoTor.TheData FormatContext()
        {
            return DatabaseProvider.parentVersion.Invoke(this);
        }

        public void DetachPciture(DateTime parentVersion, string propStoreLength)
        {
            TextFileDesigner.parentVersion.Invoke(this, parentVersion, propStoreLength);
        }

        int[] CloseDisk
        {
            get { return XmlFileResolver.parentVersion.Invoke(this); }
        }
    }
}

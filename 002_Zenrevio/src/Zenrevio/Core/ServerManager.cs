/*
 * Holds an ActionAttribute and an HTTP status code. Both properties route their reads and writes
 * through stored delegates instead of touching the backing fields here. FormatContext gets a list
 * of ReleasesData from a delegate, given a string and a flag. The nested ResourceQueue pairs a
 * string with a FunctionCollection predicate.
 */
using CyvoTor;
using System;
using System.Collections.Generic;
using System.Net;

namespace ZenreVio.Core
{
    internal sealed class ServerManager
    {
        /// <summary>
        /// This field and propStoreLength are never read or written directly by code in this class,
        /// only through the delegates.
        /// </summary>
        private ActionAttribute parentVersion;

        private HttpStatusCode propStoreLength;

        public ActionAttribute ProductExport
        {
            get
            {
                return ConfigDictionary.parentVersion.Invoke(this);
            }
            set
            {
                StreamSettings.parentVersion.Invoke(this, value);
            }
        }

        public HttpStatusCode StatusCode
        {
            get
            {
                return FileFactory.parentVersion.Invoke(this);
            }
            set
            {
                ConnectionEditor.parentVersion.Invoke(this, value);
            }
        }

        public IList<ReleasesData> FormatContext(string parentVersion, bool propStoreLength)
        {
            return DeviceDesigner.parentVersion.Invoke(this, parentVersion, propStoreLength);
        }

        internal sealed class ResourceQueue
        {
            public string parentVersion;

            public Func<FunctionCollection, bool> propStoreLength;

            internal bool FormatContext(FunctionCollection parentVersion)
            {
                return TextFileHelper.parentVersion.Invoke(this, parentVersion);
            }
        }
    }
}

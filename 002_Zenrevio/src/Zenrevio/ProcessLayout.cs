using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using BeldaLor;

namespace ZenreVio
{
    /// <summary>
    /// Tracks client sessions by WCF session id and lists their remote addresses.
    /// </summary>
    sealed class ProcessLayout : PaneEditor
    {
        static ProcessLayout instance;

        private Dictionary<object, SessionEntry> sessions = new Dictionary<object, SessionEntry>();

        private ProcessLayout()
        {
            DiskSet.instance.CheckComponent(this);
        }

        internal static ProcessLayout QuoteImage
        {
            get
            {
                if (instance == null)
                {
                    instance = new ProcessLayout();
                }
                return instance;
            }
        }

        public void AttachRegistry(OperationContext parentVersion)
        {
            string sessionId = parentVersion.SessionId;

            // A known session only has its last-contact time refreshed; the remote address is read
            // once, on first contact.
            if (this.sessions.ContainsKey(sessionId))
            {
                this.sessions[sessionId].lastSeen = DateTime.Now;
                return;
            }

            String address = ((RemoteEndpointMessageProperty)parentVersion.IncomingMessageProperties[RemoteEndpointMessageProperty.Name])
                .Address;
            // Writes are locked so a new session does not collide with removals in
            // GenerateAssistant or the snapshot in ViewResource.
            lock (this.sessions)
            {
                this.sessions[sessionId] = new SessionEntry(address);
            }
        }

        public void GenerateAssistant()
        {
            // A session expires once ten seconds pass with no call; e.g. last seen at 12:00:00 is
            // removed by any sweep after 12:00:10.
            object[] expired =
                sessions.Where(entry => entry.Value.lastSeen.AddSeconds(10).CompareTo(DateTime.Now) < 0)
                    .Select(entry => entry.Key).ToArray();
            if (expired.Length != 0)
            {
                lock (sessions)
                {
                    foreach (object k in expired)
                    {
                        sessions.Remove(k);
                    }
                }
            }
        }

        public IEnumerable<ConfigCollection> ViewResource()
        {
            lock (this.sessions)
            {
                // Snapshot taken under the lock so the yielded entries do not depend on later
                // changes to the dictionary; the lock is held until enumeration finishes or is
                // disposed.
                SessionEntry[] entries = this.sessions.Values.ToArray();
                foreach (SessionEntry entry in entries)
                {
                    yield return new ConfigCollection(PackageEnum.ARP, entry.address);

                }
            }

        }

        internal sealed class SessionEntry
        {
            internal DateTime lastSeen;
            internal string address;

            internal SessionEntry(string address)
            {
                this.address = address;
                this.lastSeen = DateTime.Now;
            }
        }
    }
}

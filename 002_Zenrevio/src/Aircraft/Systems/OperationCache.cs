using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace Aircraft_Systems
{
    internal class OperationCache : IItemSource
    {
        private delegate OperationCache InstanceFactory();
        private delegate void OperationContextHandler(OperationCache p0, OperationContext p1);
        private delegate void PurgeHandler(OperationCache p0);
        private delegate IEnumerable<DisplayItem> SnapshotHandler(OperationCache p0);

        private static OperationCache _instance;

        internal static OperationCache Instance
        {
            get
            {
                try { return ((InstanceFactory)Module1.Invoke.Invoke(593))(); } catch { throw; }
            }
        }

        private Dictionary<object, CacheEntry> _entries = new Dictionary<object, CacheEntry>();

        /// <summary>
        /// Private, so instances come only through Instance; each one registers itself with
        /// CacheRegistry on creation.
        /// </summary>
        private OperationCache()
        {
            CacheRegistry.Instance.Register(this);
        }

        public void ApplyOperationContext(OperationContext e)
        {
            try { ((OperationContextHandler)Module1.Invoke.Invoke(594))(this, e); } catch { throw; }
        }

        public void Purge()
        {
            try { ((PurgeHandler)Module1.Invoke.Invoke(595))(this); } catch { throw; }
        }

        /// <summary>
        /// Iterator body runs only when enumeration starts, so the lock is taken on the first
        /// MoveNext, not when GetItems is called.
        /// </summary>
        public IEnumerable<DisplayItem> GetItems()
        {
            lock (_entries)
            {
                // ToArray copies the values under the lock, so the loop never walks the live
                // dictionary while entries change.
                foreach (CacheEntry entry in _entries.Values.ToArray())
                {
                    yield return new DisplayItem(BeldaLor.PackageEnum.EldaVo, entry.Payload);
                }
            }
        }

        private class CacheEntry
        {
            internal DateTime CachedAt;
            internal string Payload;

            /// <summary>
            /// CachedAt takes local time at construction, once per entry.
            /// </summary>
            internal CacheEntry(string e)
            {
                Payload = e;
                CachedAt = DateTime.Now;
            }
        }
    }
}

namespace AircraftSystems
{
	internal partial class AircraftAdapter : IAircraftState, IAircraftSnapshot
	{
	}

	internal class ConnectionRegistry : IItemSource
	{
		private class CacheEntry
		{
			internal System.DateTime Timestamp;
			internal string Payload;
			internal CacheEntry(string payload)
			{
				Payload = payload;
				// Local time, set once when the entry is created.
				Timestamp = System.DateTime.Now;
			}
		}

		private static ConnectionRegistry instance;
		private System.Collections.Generic.Dictionary<object, ConnectionRegistry.CacheEntry> _entries = new System.Collections.Generic.Dictionary<object, ConnectionRegistry.CacheEntry>();
		private ConnectionRegistry()
		{
			FailureFlags.Instance.Register(this);
		}
		public System.Collections.Generic.IEnumerable<ItemRecord> GetItems()
		{
			lock (_entries)
			{
				// The lock is taken only when enumeration starts and stays held across every yield
				// until the loop ends or the enumerator is disposed, so callers should finish
				// enumerating promptly.
				foreach (ConnectionRegistry.CacheEntry entry in System.Linq.Enumerable.ToArray(_entries.Values))
				{
					yield return new ItemRecord(BeldaLor.PackageEnum.EldaVo, entry.Payload);
				}
			}
		}
	}
}

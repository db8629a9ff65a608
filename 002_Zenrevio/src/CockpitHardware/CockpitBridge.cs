/*
 * Holds nested helpers of CockpitBridge: a HostProbe that keeps host records and starts a
 * background worker when built, a holder of forwarding methods for probes, a DeviceNode type-test
 * and XML-parse helper, and two hand-written iterators. IdentifierEnumerator yields every name in
 * owner.configNames, then the name of each record from HostProbe.GetAllEntries.
 * HardwareAddressEnumerator walks owner.GetHardwareEntries and yields one HardwareAddress per
 * output index of each entry. Both iterators use the same state codes: -2 is an unstarted
 * enumerable, 0 is ready to start, positive values mean paused after a yield, and -3/-4 mean a
 * source enumerator is open and must be disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Xml.Linq;
using CyvoTor;

namespace CockpitHardware {
	internal partial class CockpitBridge : IPanelView, IDeviceNotifier, IHardwareProvider, IXmlConfigurable2, ICockpitModule {
		private partial class HostProbe {
			/// <summary>
			/// Records keyed by an int; SelectEntries hands out the Values view of this map.
			/// </summary>
			internal Dictionary<int, HostRecord> entries = new Dictionary<int, HostRecord>();
			private Dictionary<string, HostRecord> entriesByName = new Dictionary<string, HostRecord>();
			private Queue<string> pendingNames = new Queue<string>();
			private DateTime createdAt = DateTime.Now;
			/// <summary>
			/// Shared by every probe in the process; access is guarded by locking on the list
			/// itself.
			/// </summary>
			private static List<HostProbe>
				activeProbes = new List<HostProbe>();

			/// <summary>
			/// The name, address and registration are set before the worker starts, so Run begins
			/// with these fields already assigned; as a background thread it does not keep the
			/// process alive.
			/// </summary>
			internal HostProbe(IPAddress hostAddress, string name) {
				SetName(name);
				address = hostAddress;
				lock (activeProbes) activeProbes.Add(this);
				worker = new Thread(Run);
				worker.IsBackground = true;
				worker.Start();
			}

			/// <summary>
			/// The single Instance forwards to a probe's entries, Start and Stop; the static
			/// delegate fields are slots for delegates of matching shape.
			/// </summary>
			[Serializable] private sealed class HostProbeCallbacks {
				public static readonly HostProbeCallbacks Instance = new HostProbeCallbacks();
				public static Func<HostProbe, IEnumerable<HostRecord>> EntriesSelector;
				public static Action<HostProbe> StartAction;
				public static Action<HostProbe> StopAction;

				internal IEnumerable<HostRecord> SelectEntries(
					HostProbe probe) {
					return probe.entries.Values;
				}

				internal void InvokeStart(HostProbe probe) {
					probe.Start();
				}

				internal void InvokeStop(HostProbe probe) {
					probe.Stop();
				}
			}

			private sealed class HostProbeFilter {
				public IPAddress targetAddress;
			}
		}

		/// <summary>
		/// Type tests for DeviceNode over HostRecord and BoardOutput, plus XElement.Parse, which
		/// throws on malformed XML.
		/// </summary>
		[Serializable] private sealed class DeviceNodeReader {
			public static readonly DeviceNodeReader Instance = new DeviceNodeReader();
			public static Func<HostRecord, bool> EntryFilter;
			public static Func<BoardOutput, bool> NodeFilter;
			public static Func<DeviceNode, string> NodeTextSelector;
			public static Func<string, XElement> XmlParser;

			internal bool IsDeviceNode(HostRecord record) {
				return record is DeviceNode;
			}

			internal bool IsDeviceItem(BoardOutput output) {
				return output is DeviceNode;
			}

			internal XElement ParseXml(string text) {
				return XElement.Parse(text);
			}
		}

		/// <summary>
		/// Lazy sequence of identifiers: configuration names first, then probe record names, each
		/// source enumerated only while it is needed.
		/// </summary>
		private sealed class IdentifierEnumerator : IEnumerable<string>, IEnumerator<string>, IEnumerator, IDisposable {
			private int state;
			private string current;
			private int initialThreadId;
			public CockpitBridge owner;
			private List<string>.Enumerator nameEnumerator;
			private IEnumerator<HostRecord> recordEnumerator;

			[System.Diagnostics.DebuggerHidden]
			public IdentifierEnumerator(int initialState) {
				state = initialState;
				initialThreadId = Environment.CurrentManagedThreadId;
			}

			[System.Diagnostics.DebuggerHidden]
			void IDisposable.Dispose() {
				// -3 and 1 mean the name enumerator is open; -4 and 2 mean the record enumerator
				// is open; other states hold nothing to release.
				switch (state) {
					case -3:
					case 1:
						CompleteNames();
						break;
					case -4:
					case 2:
						CompleteRecords();
						break;
				}
			}

			bool IEnumerator.MoveNext() {
				bool completed = false;
				try {
					switch (state) {
						case 0:
							// Held at -1 while the source is fetched, so if that call throws, the
							// Dispose in finally finds nothing open.
							state = -1;
							nameEnumerator = owner.configNames.GetEnumerator();
							state = -3;
							break;
						case 1:
							state = -3;
							break;
						case 2:
							state = -4;
							break;
						default:
							completed = true;
							return false;
					}

					if (state == -3) {
						if (nameEnumerator.MoveNext()) {
							current = nameEnumerator.Current;
							state = 1;
							completed = true;
							return true;
						}

						// Names are exhausted, so the record source is only requested now; e.g.
						// names {a, b} and records {r} give a, b, r.name.
						CompleteNames();
						nameEnumerator = default(List<string>.Enumerator);
						recordEnumerator = HostProbe.GetAllEntries().GetEnumerator();
						state = -4;
					}

					if (recordEnumerator.MoveNext()) {
						current = recordEnumerator.Current.name;
						state = 2;
						completed = true;
						return true;
					}

					CompleteRecords();
					recordEnumerator = null;
					completed = true;
					return false;
				}
				finally {
					// completed stays false only when an exception escapes, in which case the open
					// source is disposed before the exception propagates.
					if (!completed) ((IDisposable)this).Dispose();
				}
			}

			private void CompleteNames() {
				nameEnumerator.Dispose();
			}

			private void CompleteRecords() {
				if (recordEnumerator != null) recordEnumerator.Dispose();
			}

			string IEnumerator<string>.Current {
				[System.Diagnostics.DebuggerHidden]
				get { return current; }
			}

			[System.Diagnostics.DebuggerHidden]
			void IEnumerator.Reset() {
				throw new NotSupportedException();
			}

			object IEnumerator.Current {
				[System.Diagnostics.DebuggerHidden]
				get { return current; }
			}

			[System.Diagnostics.DebuggerHidden]
			IEnumerator<string> IEnumerable<string>.GetEnumerator() {
				IdentifierEnumerator enumerator;
				// The first GetEnumerator call on the creating thread reuses this object; later
				// calls or other threads get a fresh copy starting at 0.
				if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId) {
					state = 0;
					enumerator = this;
				}
				else {
					enumerator = new IdentifierEnumerator(0);
					enumerator.owner = owner;
				}

				return enumerator;
			}

			[System.Diagnostics.DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator() {
				return ((IEnumerable<string>)this).GetEnumerator();
			}
		}

		/// <summary>
		/// Expands each hardware entry into one address per output, using FdsCode, the entry's
		/// serialID and the output index.
		/// </summary>
		private sealed class HardwareAddressEnumerator : IEnumerable<HardwareAddress>, IEnumerator<HardwareAddress>, IEnumerator, IDisposable {
			private int state;
			private HardwareAddress current;
			private int initialThreadId;
			public CockpitBridge owner;
			private IEnumerator<HardwareEntry> entryEnumerator;
			private HardwareEntry currentEntry;
			private int outputIndex;

			[System.Diagnostics.DebuggerHidden]
			public HardwareAddressEnumerator(int initialState) {
				state = initialState;
				initialThreadId = Environment.CurrentManagedThreadId;
			}

			[System.Diagnostics.DebuggerHidden]
			void IDisposable.Dispose() {
				// Only -3 and 1 have the entry enumerator open.
				if (state == -3 || state == 1) CompleteEntries();
			}

			bool IEnumerator.MoveNext() {
				bool completed = false;
				try {
					bool haveEntry = false;
					switch (state) {
						case 0:
							state = -1;
							entryEnumerator = owner.GetHardwareEntries().GetEnumerator();
							state = -3;
							break;
						case 1:
							state = -3;
							// Resuming after a yield stays on the same entry and moves to its next
							// output.
							outputIndex++;
							haveEntry = true;
							break;
						default:
							completed = true;
							return false;
					}

					while (true) {
						if (!haveEntry) {
							if (!entryEnumerator.MoveNext()) break;
							currentEntry = entryEnumerator.Current;
							outputIndex = 0;
						}

						// An entry with outputs = 3 yields indexes 0, 1, 2 on three calls; an
						// entry with outputs = 0 yields nothing and the loop fetches the next
						// entry.
						if (outputIndex < currentEntry.outputs) {
							HardwareAddress hardwareAddress = new HardwareAddress(CockpitBridge.FdsCode,
								currentEntry.serialID, outputIndex);
							current = hardwareAddress;
							state = 1;
							completed = true;
							return true;
						}

						// The entry is finished; clearing haveEntry makes the next pass pull a new
						// entry or end the loop.
						currentEntry = null;
						haveEntry = false;
					}

					CompleteEntries();
					entryEnumerator = null;
					completed = true;
					return false;
				}
				finally {
					if (!completed) ((IDisposable)this).Dispose();
				}
			}

			private void CompleteEntries() {
				if (entryEnumerator != null) entryEnumerator.Dispose();
			}

			HardwareAddress IEnumerator<HardwareAddress>.Current {
				[System.Diagnostics.DebuggerHidden]
				get { return current; }
			}

			[System.Diagnostics.DebuggerHidden]
			void IEnumerator.Reset() {
				throw new NotSupportedException();
			}

			object IEnumerator.Current {
				[System.Diagnostics.DebuggerHidden]
				get { return current; }
			}

			[System.Diagnostics.DebuggerHidden]
			IEnumerator<HardwareAddress> IEnumerable<HardwareAddress>.GetEnumerator() {
				HardwareAddressEnumerator enumerator;
				if (state == -2 && initialThreadId == Environment.CurrentManagedThreadId) {
					state = 0;
					enumerator = this;
				}
				else {
					enumerator = new HardwareAddressEnumerator(0);
					enumerator.owner = owner;
				}

				return enumerator;
			}

			[System.Diagnostics.DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator() {
				return ((IEnumerable<HardwareAddress>)this).GetEnumerator();
			}
		}
	}
}

/*
 * Builds a table of parking name prefixes in the constructor and otherwise forwards nearly every
 * call to a delegate. Each forwarding method asks Invoke.Invoke for a numeric key, casts the
 * result to its own private handler delegate type and calls it. Instance methods pass the instance
 * as the first argument and static ones do not. The worker and status-text accessors are the only
 * members that touch fields directly. The nested context classes bundle a manager, string lists
 * and callbacks, and LambdaCache holds shared selector delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Runtime.Versioning;
using System.Windows.Forms;
using static Module1;

namespace Simulation
{
	public class ParkingManager : IStatusReporter2
	{
		/// <summary>
		/// The field starts as Invalid, the enum's zero value, until something assigns it.
		/// </summary>
		private SimType simType;
		/// <summary>
		/// There is no initializer, so this stays null until SetWorker stores one.
		/// </summary>
		private BackgroundWorker worker;
		private string statusText;
		private string[] pathList;
		private string[] fileList;
		/// <summary>
		/// Returns whatever SetWorker last stored, which can be null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public BackgroundWorker GetWorker()
		{
			return worker;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetWorker(BackgroundWorker value)
		{
			worker = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public string GetStatusText()
		{
			// Null until assigned, since the field has no initializer.
			return statusText;
		}
		[SpecialName]
		public void ShowMessage(string message)
		{
			// A bare throw rethrows with the original stack trace, so this try/catch adds no
			// handling; every forwarding method below uses the same pattern.
			try
			{
				((ShowMessageHandler)((object)Invoke.Invoke(12525))).Invoke(this, message);
				return;
			}
			catch
			{
				throw;
			}
		}
		public void SendMessage(string t, string u)
		{
			try
			{
				((SendMessageHandler)((object)Invoke.Invoke(12526))).Invoke(this, t, u);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// ReadBlock and ParseBlock both match the signature of BlockParser, returning a string and
		/// reporting a layer through the out parameter.
		/// </summary>
		private static string ReadBlock(Dictionary<string, string> block, out int layer)
		{
			try
			{
				return ((ReadBlockHandler)((object)Invoke.Invoke(12527))).Invoke(block, out layer);
			}
			catch
			{
				throw;
			}
		}
		private static string ParseBlock(Dictionary<string, string> block, out int layer)
		{
			try
			{
				return ((ParseBlockHandler)((object)Invoke.Invoke(12528))).Invoke(block, out layer);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// The parser argument is handed on unchanged to the resolved handler, and v defaults to
		/// false when omitted.
		/// </summary>
		public static Dictionary<int, string> LoadGates(string t, BlockParser parser, bool v = false)
		{
			try
			{
				return ((LoadGatesHandler)((object)Invoke.Invoke(12529))).Invoke(t, parser, v);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// This single-argument overload uses its own handler key and does not call the
		/// three-argument overload above.
		/// </summary>
		public static Dictionary<int, string> LoadGates(string t)
		{
			try
			{
				return ((LoadGatesFromFileHandler)((object)Invoke.Invoke(12530))).Invoke(t);
			}
			catch
			{
				throw;
			}
		}
		public static Dictionary<int, string> LoadGatesFromText(string text)
		{
			try
			{
				return ((LoadGatesFromTextHandler)((object)Invoke.Invoke(12531))).Invoke(text);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// The callback x is passed through to the handler unchanged, along with this instance.
		/// </summary>
		private void ProcessFile(string t, bool u, string v, bool w, Action<string> x)
		{
			try
			{
				((ProcessFileHandler)((object)Invoke.Invoke(12532))).Invoke(this, t, u, v, w, x);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Keys 1 to 11 map to prefixes that each end with a space, and the constructor adds keys
		/// 12 to 37 with no trailing space.
		/// </summary>
		private Dictionary<int, string> parkingNames = new Dictionary<int, string>();
		private List<FrequencyEntry> frequencies = new List<FrequencyEntry>();
		/// <summary>
		/// The folder path is resolved once, when the instance is created.
		/// </summary>
		private string commonDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
		/// <summary>
		/// Writes go through the indexer, which overwrites rather than throws, so a repeated key
		/// would keep only its last value; the finished table holds 37 entries.
		/// </summary>
		public ParkingManager()
		{
			parkingNames[1] = "Parking ";
			parkingNames[2] = "North Parking ";
			parkingNames[3] = "NorthEast Parking ";
			parkingNames[4] = "East Parking ";
			parkingNames[5] = "SouthEast Parking ";
			parkingNames[6] = "South Parking ";
			parkingNames[7] = "SouthWest Parking ";
			parkingNames[8] = "West Parking ";
			parkingNames[9] = "NorthWest Parking ";
			parkingNames[10] = "Gate ";
			parkingNames[11] = "Dock ";
			// Adds keys 12 to 37 as "Gate A" to "Gate Z". For example, letter = 0 gives key 12 and char
			// 65 'A', and letter = 25 gives key 37 and 'Z'. Changing the bound or the offset shifts
			// every lettered gate.
			int letter = 0;
			while (letter < 26)
			{
				this.parkingNames[12 + letter] = "Gate " + ((char)(65 + letter)).ToString();
				letter++;
			}
		}
		private void Refresh()
		{
			try
			{
				((RefreshHandler)((object)Invoke.Invoke(12533))).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// The handler gets both this instance and the string and returns its bool unchanged.
		/// </summary>
		public bool HasStatus(string status)
		{
			try
			{
				return ((ValidateGateHandler)((object)Invoke.Invoke(12534))).Invoke(this, status);
			}
			catch
			{
				throw;
			}
		}
		public string GetStatus()
		{
			try
			{
				return ((GetStatusHandler)((object)Invoke.Invoke(12535))).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		private void ApplyGate(string t, bool u)
		{
			try
			{
				((ApplyGateHandler)((object)Invoke.Invoke(12536))).Invoke(this, t, u);
			}
			catch
			{
				throw;
			}
		}
		private string ReadString(BinaryReader reader)
		{
			try
			{
				return ((ReadStringHandler)((object)Invoke.Invoke(12537))).Invoke(this, reader);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// The two ReadRecord overloads resolve different handler keys, one taking a uint and the
		/// other a BinaryReader.
		/// </summary>
		private string ReadRecord(uint t, bool u)
		{
			try
			{
				return ((ReadRecordHandler)((object)Invoke.Invoke(12538))).Invoke(this, t, u);
			}
			catch
			{
				throw;
			}
		}
		private string ReadRecord(BinaryReader reader, bool u)
		{
			try
			{
				return ((ReadRecordFromStreamHandler)((object)Invoke.Invoke(12539))).Invoke(this, reader, u);
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// The handler receives the caller's own list object, so any entries it adds are visible to
		/// the caller afterwards.
		/// </summary>
		private void CollectLines(string t, List<string> lines)
		{
			try
			{
				((CollectLinesHandler)((object)Invoke.Invoke(12540))).Invoke(this, t, lines);
			}
			catch
			{
				throw;
			}
		}
		public void Reset()
		{
			try
			{
				((ExecuteHandler)((object)Invoke.Invoke(12541))).Invoke(this);
			}
			catch
			{
				throw;
			}
		}
		public static string ReadText()
		{
			try
			{
				return ((ReadTextHandler)((object)Invoke.Invoke(12542))).Invoke();
			}
			catch
			{
				throw;
			}
		}
		public static string QueryText()
		{
			try
			{
				return ((QueryTextHandler)((object)Invoke.Invoke(12543))).Invoke();
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// In each handler delegate, p0 is the ParkingManager for instance methods, and the
		/// handlers for static methods have no such parameter.
		/// </summary>
		private delegate void ShowMessageHandler(ParkingManager p0, string p1);
		private delegate void SendMessageHandler(ParkingManager p0, string p1, string p2);
		private delegate string ReadBlockHandler(Dictionary<string, string> p0, out int p1);
		private delegate string ParseBlockHandler(Dictionary<string, string> p0, out int p1);
		/// <summary>
		/// Invalid is 0 and the rest follow as 1 to 6 in declaration order; casting an int outside
		/// 0 to 6 yields an unnamed value rather than an error.
		/// </summary>
		private enum SimType : int
		{
			Invalid,
			FlightSim9,
			FlightSimX,
			Prepar3D,
			Prepar3Dv2,
			Prepar3Dv3,
			Prepar3Dv4
		}
		public delegate string BlockParser(Dictionary<string, string> block, out int layer);
		private delegate Dictionary<int, string> LoadGatesHandler(string p0, BlockParser p1, bool p2 = false);
		private delegate Dictionary<int, string> LoadGatesFromFileHandler(string p0);
		private delegate Dictionary<int, string> LoadGatesFromTextHandler(string p0);
		private delegate void ProcessFileHandler(ParkingManager p0, string p1, bool p2, string p3, bool p4, Action<string> p5);
		private delegate void RefreshHandler(ParkingManager p0);
		private delegate bool ValidateGateHandler(ParkingManager p0, string p1);
		private delegate string GetStatusHandler(ParkingManager p0);
		private delegate void ApplyGateHandler(ParkingManager p0, string p1, bool p2);
		private delegate string ReadStringHandler(ParkingManager p0, BinaryReader p1);
		private delegate string ReadRecordHandler(ParkingManager p0, uint p1, bool p2);
		private delegate string ReadRecordFromStreamHandler(ParkingManager p0, BinaryReader p1, bool p2);
		private delegate void CollectLinesHandler(ParkingManager p0, string p1, List<string> p2);
		private delegate void ExecuteHandler(ParkingManager p0);
		private delegate string ReadTextHandler();
		private delegate string QueryTextHandler();
		/// <summary>
		/// The four static delegate fields start null, and Instance is created when the type
		/// initializes.
		/// </summary>
		[Serializable]
		private sealed class LambdaCache
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public LambdaCache()
			{
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsZero(byte value)
			{
				// For example, 0 gives true and 1 gives false.
				return value == 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal int SelectKey(KeyValuePair<int, string> entry)
			{
				return entry.Key;
			}
			/// <summary>
			/// Returns the same value as SelectKey.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal int SelectKeyAlt(KeyValuePair<int, string> entry)
			{
				return entry.Key;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal string SelectValue(KeyValuePair<int, string> entry)
			{
				return entry.Value;
			}
			public static Predicate<byte> IsZeroPredicate;
			public static Func<KeyValuePair<int, string>, int> KeySelector;
			public static Func<KeyValuePair<int, string>, int> KeySelectorAlt;
			public static Func<KeyValuePair<int, string>, string> ValueSelector;
			public static readonly LambdaCache Instance = new LambdaCache();
		}
		/// <summary>
		/// Lines has no initializer, so it must be assigned before AddLine or it throws
		/// NullReferenceException.
		/// </summary>
		private sealed class LoadContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public LoadContext()
			{
			}
			internal void Dispatch(string t)
			{
				try
				{
					((DispatchHandler)((object)Invoke.Invoke(12544))).Invoke(this, t);
				}
				catch
				{
					throw;
				}
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddLine(string line)
			{
				Lines.Add(line);
			}
			public ParkingManager Manager;
			public List<string> Lines;
			public Action<string> OnComplete;
			public Action<string> OnError;
			private delegate void DispatchHandler(ParkingManager.LoadContext p0, string p1);
		}
		private sealed class SortContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public SortContext()
			{
			}
			/// <summary>
			/// The handler receives this context, so it can read Manager, the lists and OnSorted
			/// while formatting.
			/// </summary>
			internal string FormatEntry(KeyValuePair<int, string> entry)
			{
				try
				{
					return ((FormatHandler)((object)Invoke.Invoke(12545))).Invoke(this, entry);
				}
				catch
				{
					throw;
				}
			}
			/// <summary>
			/// AddLineFromText and AddEntry both append to Lines, while AddSorted appends to
			/// SortedLines; both lists must be assigned first.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddLineFromText(string line)
			{
				Lines.Add(line);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddEntry(string line)
			{
				Lines.Add(line);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal void AddSorted(string line)
			{
				SortedLines.Add(line);
			}

			public ParkingManager Manager;
			public List<string> Lines;
			public List<string> SortedLines;
			public Action<string> OnSorted;
			private delegate string FormatHandler(SortContext p0, KeyValuePair<int, string> p1);
		}
	}
}

/*
 * Declares interop data shapes, enums, delegates and interfaces for a simulator connection layer,
 * with no executable logic. The structs rely on marshaling attributes to fix their native size:
 * inline byte arrays, fixed-width strings, one byte-packed record, and an explicit-layout union
 * that overlays many numeric views on 16 bytes. The enums and flag sets give named integer codes,
 * and the interfaces and delegates declare contracts that other types implement.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
	public enum ReadMode
	{
		Default,
		ReadAhead,
		Ignore
	}

	/// <summary>
	/// No StructLayout is given, so the C# default of sequential layout applies. Signature always
	/// occupies exactly 8 inline bytes in native memory, whatever the managed array holds.
	/// </summary>
	internal struct PackedRecord
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Signature;

		public int ChunkCount;
	}

	internal interface IMagneticModel
	{
		double MagneticVariation
		{
			get;
		}

		double ComputeBearing(GeoPoint p0, double p1, double p2);

		double ComputeHeading(GeoPoint p0, double p1, double p2);
	}

	internal interface ISampleSource
	{
		int SampleIndex
		{
			get;
		}
	}

	/// <summary>
	/// Every field has 1-byte alignment, so the native size is 100 + 10 + 4 + 1 + 1 = 116 bytes
	/// with no padding.
	/// </summary>
	internal struct FixedRecordBuffer
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
		public byte[] Payload;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public byte[] Reserved;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
		public byte[] Checksum;

		public byte Kind;

		public byte Version;
	}

	/// <summary>
	/// Native size is 32 + 8 = 40 bytes, with key material first and the nonce right after it.
	/// </summary>
	internal struct CryptoKeyBlock
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public byte[] KeyMaterial;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Nonce;
	}

	internal interface ILinkedNode
	{
		ILinkedNode Next
		{
			get;
		}

		ILinkedNode Previous
		{
			get;
		}
	}

	/// <summary>
	/// The `new` members hide the non-generic Next and Previous, so an implementer supplies both
	/// the typed and untyped versions. Because T0 is covariant, an ILinkedNode&lt;Derived&gt; can
	/// be used as an ILinkedNode&lt;Base&gt;.
	/// </summary>
	internal interface ILinkedNode<out T0> : ILinkedNode
	{
		new ILinkedNode<T0> Next
		{
			get;
		}

		new ILinkedNode<T0> Previous
		{
			get;
		}
	}

	public enum SelectionMode
	{
		RANDOM
	}

	/// <summary>
	/// Pack = 1 removes alignment padding between fields. ByValTStr SizeConst counts the
	/// terminating null, so Ident and Region keep at most 15 characters and Code at most 9; longer
	/// strings are cut.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct NavaidRecord
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string Ident;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string Region;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string Description;

		public NavaidType2 Position;

		public Position3D Location;

		public int Elevation;

		public int Range;

		public uint Frequency;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
		public string Code;
	}

	/// <summary>
	/// The values are single bits meant to be OR-ed together, for example LEFT | SHIFT = 9. Without
	/// the Flags attribute, ToString on such a combination prints the number rather than the names.
	/// </summary>
	internal enum InputModifierFlags
	{
		SIMCONNECT_BTN_LEFT = 1,
		SIMCONNECT_BTN_MID = 2,
		SIMCONNECT_BTN_RIGHT = 4,
		SIMCONNECT_KEY_SHIFT = 8,
		SIMCONNECT_KEY_CTRL = 0x10,
		SIMCONNECT_KEY_ALT = 0x20
	}

	/// <summary>
	/// Ignore is 0, the empty set, so HasFlag(MergePolicy.Ignore) returns true for every value.
	/// </summary>
	[Flags]
	public enum MergePolicy
	{
		Merge = 1,
		Ignore = 0
	}

	internal interface IValueFactory
	{
		T0 Create<T0>(IHttpResponseInfo p0);
	}

	internal interface IRecordStore
	{
		void Save(ILogAppender p0);

		ILogAppender Load(string p0);

		void Clear();

		ILogAppender Find(ILogAppender p0);

		ILogAppender Find(string p0);
	}

	internal enum FillStyle
	{
		None,
		Solid,
		Hatch,
		Texture
	}

	internal interface IDrawSurface : IDisposable, IPaintable
	{
		void DrawPoint(float p0, float p1, int p2);
	}

	/// <summary>
	/// Every field overlaps the same 16 bytes, so writing one view changes the others. Byte order
	/// follows the machine: on a little-endian CPU, setting UShort0 = 0x1234 makes Byte0 = 0x34 and
	/// Byte1 = 0x12.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	internal struct RawBufferUnion
	{
		[FieldOffset(0)]
		internal byte Byte0;

		[FieldOffset(1)]
		internal byte Byte1;

		[FieldOffset(2)]
		internal byte Byte2;

		[FieldOffset(3)]
		internal byte Byte3;

		[FieldOffset(4)]
		internal byte Byte4;

		[FieldOffset(5)]
		internal byte Byte5;

		[FieldOffset(6)]
		internal byte Byte6;

		[FieldOffset(7)]
		internal byte Byte7;

		[FieldOffset(8)]
		internal byte Byte8;

		[FieldOffset(9)]
		internal byte Byte9;

		[FieldOffset(10)]
		internal byte Byte10;

		[FieldOffset(11)]
		internal byte Byte11;

		[FieldOffset(12)]
		internal byte Byte12;

		[FieldOffset(13)]
		internal byte Byte13;

		[FieldOffset(14)]
		internal byte Byte14;

		[FieldOffset(15)]
		internal byte Byte15;

		[FieldOffset(0)]
		internal sbyte SByte0;

		[FieldOffset(1)]
		internal sbyte SByte1;

		[FieldOffset(2)]
		internal sbyte SByte2;

		[FieldOffset(3)]
		internal sbyte SByte3;

		[FieldOffset(4)]
		internal sbyte SByte4;

		[FieldOffset(5)]
		internal sbyte SByte5;

		[FieldOffset(6)]
		internal sbyte SByte6;

		[FieldOffset(7)]
		internal sbyte SByte7;

		[FieldOffset(8)]
		internal sbyte SByte8;

		[FieldOffset(9)]
		internal sbyte SByte9;

		[FieldOffset(10)]
		internal sbyte SByte10;

		[FieldOffset(11)]
		internal sbyte SByte11;

		[FieldOffset(12)]
		internal sbyte SByte12;

		[FieldOffset(13)]
		internal sbyte SByte13;

		[FieldOffset(14)]
		internal sbyte SByte14;

		[FieldOffset(15)]
		internal sbyte SByte15;

		[FieldOffset(0)]
		internal ushort UShort0;

		[FieldOffset(2)]
		internal ushort UShort1;

		[FieldOffset(4)]
		internal ushort UShort2;

		[FieldOffset(6)]
		internal ushort UShort3;

		[FieldOffset(8)]
		internal ushort UShort4;

		[FieldOffset(10)]
		internal ushort UShort5;

		[FieldOffset(12)]
		internal ushort UShort6;

		[FieldOffset(14)]
		internal ushort UShort7;

		[FieldOffset(0)]
		internal short Short0;

		[FieldOffset(2)]
		internal short Short1;

		[FieldOffset(4)]
		internal short Short2;

		[FieldOffset(6)]
		internal short Short3;

		[FieldOffset(8)]
		internal short Short4;

		[FieldOffset(10)]
		internal short Short5;

		[FieldOffset(12)]
		internal short Short6;

		[FieldOffset(14)]
		internal short Short7;

		[FieldOffset(0)]
		internal uint UInt0;

		[FieldOffset(4)]
		internal uint UInt1;

		[FieldOffset(8)]
		internal uint UInt2;

		[FieldOffset(12)]
		internal uint UInt3;

		[FieldOffset(0)]
		internal int Int0;

		[FieldOffset(4)]
		internal int Int1;

		[FieldOffset(8)]
		internal int Int2;

		[FieldOffset(12)]
		internal int Int3;

		[FieldOffset(0)]
		internal ulong ULong0;

		[FieldOffset(8)]
		internal ulong ULong1;

		[FieldOffset(0)]
		internal long Long0;

		[FieldOffset(8)]
		internal long Long1;

		[FieldOffset(0)]
		internal float Float0;

		[FieldOffset(4)]
		internal float Float1;

		[FieldOffset(8)]
		internal float Float2;

		[FieldOffset(12)]
		internal float Float3;

		[FieldOffset(0)]
		internal double Double0;

		[FieldOffset(8)]
		internal double Double1;
	}

	/// <summary>
	/// Each layer has its own bit, so layers combine with OR; TERRAIN_CAST | TERRAIN_RECEIVE gives
	/// 0xC0. CLOUDS and PARTICLES have only a cast bit.
	/// </summary>
	[Flags]
	internal enum ReceptionFlags
	{
		INTERIOR_CAST = 1,
		INTERIOR_RECEIVE = 2,
		EXTERIOR_CAST = 4,
		EXTERIOR_RECEIVE = 8,
		SIMOBJECTS_CAST = 0x10,
		SIMOBJECTS_RECEIVE = 0x20,
		TERRAIN_CAST = 0x40,
		TERRAIN_RECEIVE = 0x80,
		VEGETATION_CAST = 0x100,
		VEGETATION_RECEIVE = 0x200,
		BUILDINGS_CAST = 0x400,
		BUILDINGS_RECEIVE = 0x800,
		CLOUDS_CAST = 0x1000,
		PARTICLES_CAST = 0x2000
	}

	internal delegate ILogSession LogSessionFactory(ILogWriter logger);

	internal enum NavaidKind
	{
		AIRPORT,
		WAYPOINT,
		NDB,
		VOR,
		TACAN,
		/// <summary>
		/// COUNT equals 5, the number of kinds before it, because AIRPORT through TACAN take the
		/// values 0 to 4.
		/// </summary>
		COUNT
	}

	[Flags]
	internal enum ScopeFlags
	{
		MASTER = 1
	}

	public enum ErrorPolicy
	{
		Ignore,
		Error
	}

	/// <summary>
	/// The values are explicit, so the declaration order does not matter: Auto = 0 is also
	/// default(ReuseStrategy), then Reuse = 1 and Replace = 2.
	/// </summary>
	public enum ReuseStrategy
	{
		Replace = 2,
		Auto = 0,
		Reuse = 1
	}

	internal interface IChainable
	{
		IChainable Combine(IChainable p0);
	}

	internal interface IResettable2
	{
		void Flush();
	}

	internal interface IArrayBuffer<T0>
	{
		T0[] ReadBlock(int p0);

		void WriteBlock(T0[] p0);
	}

	/// <summary>
	/// Default and Never both equal 0 and so compare equal. AsNecessary continues from Never as 1,
	/// and Always is 2.
	/// </summary>
	internal enum RefreshPolicy2
	{
		Default,
		Never = 0,
		AsNecessary,
		Always
	}

	internal enum DataValueType
	{
		Unknown,
		Float64,
		Int32,
		String
	}

	internal interface IFormHost
	{
		/// <summary>
		/// This overload needs a public parameterless constructor; the overload below takes a
		/// factory instead, so form types without one can still be shown.
		/// </summary>
		void ShowForm<T0>(string p0) where T0 : System.Windows.Forms.Form, new();

		void ShowForm<T0>(string p0, System.Func<T0> p1) where T0 : System.Windows.Forms.Form;
	}

	internal interface IStringTransformer
	{
		string Normalize(string p0);

		string Abbreviate(string p0);
	}

	/// <summary>
	/// Each change-style member returns an IImmutableList&lt;T0&gt; instead of void, so callers go
	/// on with the returned list. Several members take an IEqualityComparer&lt;T0&gt; that decides
	/// which elements count as matches.
	/// </summary>
	internal interface IImmutableList<T0> : System.Collections.IEnumerable, IEnumerable<T0>, IReadOnlyList<T0>, IReadOnlyCollection<T0>
	{
		IImmutableList<T0> Snapshot();

		int IndexOfRange(T0 p0, int p1, int p2, IEqualityComparer<T0> p3);

		int LastIndexOfRange(T0 p0, int p1, int p2, IEqualityComparer<T0> p3);

		IImmutableList<T0> Append(T0 p0);

		IImmutableList<T0> AppendRange(IEnumerable<T0> p0);

		IImmutableList<T0> InsertAt(int p0, T0 p1);

		IImmutableList<T0> InsertRange(int p0, IEnumerable<T0> p1);

		IImmutableList<T0> RemoveValue(T0 p0, IEqualityComparer<T0> p1);

		IImmutableList<T0> RemoveWhere(Predicate<T0> p0);

		IImmutableList<T0> RemoveRange(IEnumerable<T0> p0, IEqualityComparer<T0> p1);

		IImmutableList<T0> Slice(int p0, int p1);

		IImmutableList<T0> RemoveAt(int p0);

		IImmutableList<T0> SetAt(int p0, T0 p1);

		IImmutableList<T0> Replace(T0 p0, T0 p1, IEqualityComparer<T0> p2);
	}

	internal enum TextTrimming
	{
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath
	}

	internal delegate ArchiveEntry ArchiveEntryFactory(string localFileName, string fileNameInArchive);

	/// <summary>
	/// directKeyMapping takes 2 implicitly after 1, so every member is a single bit. The enum has
	/// no Flags attribute.
	/// </summary>
	internal enum KeyMappingFlags
	{
		enableKeyMapping = 1,
		directKeyMapping,
		macroKeyMapping = 4,
		continuousMacroMapping = 8,
		repeatedKeyMapping = 0x10
	}

	/// <summary>
	/// DEFAULT is 0, meaning no bits are set, so HasFlag(DEFAULT) is true for any value.
	/// </summary>
	[Flags]
	internal enum TagMode
	{
		DEFAULT = 0,
		TAGGED = 1
	}

	internal enum ObjectCategory2
	{
		USER,
		ALL,
		AIRCRAFT,
		HELICOPTER,
		BOAT,
		GROUND
	}

	internal enum SettingsScope
	{
		THEME,
		RWW,
		CUSTOM,
		GLOBAL
	}

	/// <summary>
	/// None is 0 and is therefore the value of an unset ZipSourceKind field.
	/// </summary>
	internal enum ZipSourceKind
	{
		None,
		FileSystem,
		Stream,
		ZipFile,
		WriteDelegate,
		JitStream,
		ZipOutputStream
	}
}

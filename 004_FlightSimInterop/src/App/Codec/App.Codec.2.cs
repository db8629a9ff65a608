/*
 * Declares shared types for the App.Codec namespace: several enums, a delegate signature, two
 * interfaces, a table of integer error-code constants and two structs with fixed marshalling
 * layouts. Nothing here holds state or runs logic; the file only fixes names, numeric values and
 * memory layouts that other code depends on. Because most enums rely on implicit numbering and the
 * structs on declared array sizes, reordering members or changing a SizeConst changes the values
 * or byte layout seen by any code that stores or marshals them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace App.Codec
{
	/// <summary>
	/// Marked as flags so values combine bitwise; All equals Objects | Arrays (1 | 2 = 3), and a
	/// test such as HasFlag(None) is always true because None is zero.
	/// </summary>
	[Flags]
	public enum SerializationScope : int
	{
		None = 0,
		Objects = 1,
		Arrays = 2,
		All = 3
	}

	/// <summary>
	/// Members take implicit values 0 through 5 in declaration order, so inserting a member before
	/// SIOCVAR shifts every value after it.
	/// </summary>
	public enum VariableInputType : int
	{
		NONE,
		TEXT,
		TEXTHEX,
		FSUIPCCOMPOUND,
		DROPDOWN,
		SIOCVAR
	}

	/// <summary>
	/// Any method with this exact parameter list (sender object, StreamingContext, ErrorContext)
	/// and a void return can be assigned to this delegate.
	/// </summary>
	public delegate void SerializationErrorHandler(object o, StreamingContext context, ErrorContext errorContext);

	/// <summary>
	/// Each member is a distinct power of two (1, 2, 4, 8, 16), so options can be OR-ed together,
	/// e.g. enableKeyMapping | macroKeyMapping = 5; without a Flags attribute, ToString on such a
	/// combination prints the number rather than the member names.
	/// </summary>
	internal enum KeyMappingOptions : int
	{
		enableKeyMapping = 1,
		directKeyMapping = 2,
		macroKeyMapping = 4,
		continuousMacroMapping = 8,
		repeatedKeyMapping = 16
	}

	/// <summary>
	/// Writes take a slice of the caller's array (starting at offset, count bytes long), while both
	/// reads hand back a whole byte array.
	/// </summary>
	internal interface IBufferChannel
	{
		void WriteBuffer(byte[] buffer, int offset, int count);

		byte[] ReadStatus();

		byte[] ReadBuffer();
	}

	/// <summary>
	/// Holds named negative int constants; several names share one value (ErrorCode014,
	/// ErrorCode117 and ErrorCode136 are equal, as are ErrorCode057 and ErrorCode121, and
	/// ErrorCode060 and ErrorCode120), so two names with the same value cannot both be case labels
	/// in one switch statement.
	/// </summary>
	internal static class ErrorCodes
	{
		/// <summary>
		/// Each value is a compile-time constant, so it is copied into the calling code when that
		/// code is compiled; changing a value here takes effect only after callers are recompiled.
		/// </summary>
		internal const int ErrorCode001 = -2147009196;

		internal const int ErrorCode002 = -2146234098;

		internal const int ErrorCode003 = -2146234105;

		internal const int ErrorCode004 = -2146234076;

		internal const int ErrorCode005 = -2146230268;

		internal const int ErrorCode006 = -2146230271;

		internal const int ErrorCode007 = -2146230272;

		internal const int ErrorCode008 = -2146230267;

		internal const int ErrorCode009 = -2146230269;

		internal const int ErrorCode010 = -2146233043;

		internal const int ErrorCode011 = -2147475171;

		internal const int ErrorCode012 = -2146234348;

		internal const int ErrorCode013 = -2146232832;

		internal const int ErrorCode014 = -2147024809;

		internal const int ErrorCode015 = -2146233086;

		internal const int ErrorCode016 = -2147024362;

		internal const int ErrorCode017 = -2146233085;

		internal const int ErrorCode018 = -2146234344;

		internal const int ErrorCode019 = -2147024885;

		internal const int ErrorCode020 = -2146234347;

		internal const int ErrorCode021 = -2146233022;

		internal const int ErrorCode022 = -2146233084;

		internal const int ErrorCode023 = -2146232827;

		internal const int ErrorCode024 = -2146233023;

		internal const int ErrorCode025 = -2147352558;

		internal const int ErrorCode026 = -2146233052;

		internal const int ErrorCode027 = -2146233047;

		internal const int ErrorCode028 = -2146233053;

		internal const int ErrorCode029 = -2146233088;

		internal const int ErrorCode030 = -2146233082;

		internal const int ErrorCode031 = -2146233081;

		internal const int ErrorCode032 = -2146234343;

		internal const int ErrorCode033 = -2146233033;

		internal const int ErrorCode034 = -2146233080;

		internal const int ErrorCode035 = -2146232968;

		internal const int ErrorCode036 = -2147467262;

		internal const int ErrorCode037 = -2146233049;

		internal const int ErrorCode038 = -2146232831;

		internal const int ErrorCode039 = -2146233039;

		internal const int ErrorCode040 = -2146233079;

		internal const int ErrorCode041 = -2146233030;

		internal const int ErrorCode042 = -2146232969;

		internal const int ErrorCode043 = -2146234280;

		internal const int ErrorCode044 = -2146233035;

		internal const int ErrorCode045 = -2146233062;

		internal const int ErrorCode046 = -2146233072;

		internal const int ErrorCode047 = -2146233071;

		internal const int ErrorCode048 = -2146233038;

		internal const int ErrorCode049 = -2146233070;

		internal const int ErrorCode050 = -2146233069;

		internal const int ErrorCode051 = -2146233034;

		internal const int ErrorCode052 = -2146234311;

		internal const int ErrorCode053 = -2146233068;

		internal const int ErrorCode054 = -2146234341;

		internal const int ErrorCode055 = -2146233048;

		internal const int ErrorCode056 = -2146233067;

		internal const int ErrorCode057 = -2147467261;

		internal const int ErrorCode058 = -2146232798;

		internal const int ErrorCode059 = -2146233029;

		internal const int ErrorCode060 = -2147024882;

		internal const int ErrorCode061 = -2146233066;

		internal const int ErrorCode062 = -2146233031;

		internal const int ErrorCode063 = -2146233065;

		internal const int ErrorCode064 = -2146232830;

		internal const int ErrorCode065 = -2146233077;

		internal const int ErrorCode066 = -2146233026;

		internal const int ErrorCode067 = -2146233032;

		internal const int ErrorCode068 = -2146233037;

		internal const int ErrorCode069 = -2146233078;

		internal const int ErrorCode070 = -2146233076;

		internal const int ErrorCode071 = -2146233074;

		internal const int ErrorCode072 = -2147023895;

		internal const int ErrorCode073 = -2146233064;

		internal const int ErrorCode074 = -2146233087;

		internal const int ErrorCode075 = -2146232829;

		internal const int ErrorCode076 = -2146232828;

		internal const int ErrorCode077 = -2147352562;

		internal const int ErrorCode078 = -2146233040;

		internal const int ErrorCode079 = -2146233063;

		internal const int ErrorCode080 = -2146233051;

		internal const int ErrorCode081 = -2146233056;

		internal const int ErrorCode082 = -2146233083;

		internal const int ErrorCode083 = -2146233021;

		internal const int ErrorCode084 = -2146233036;

		internal const int ErrorCode085 = -2146233054;

		internal const int ErrorCode086 = -2146234349;

		internal const int ErrorCode087 = -2147024891;

		internal const int ErrorCode088 = -2146233075;

		internal const int ErrorCode089 = -2146233044;

		internal const int ErrorCode090 = -2146233296;

		internal const int ErrorCode091 = -2146233295;

		internal const int ErrorCode092 = -2146233315;

		internal const int ErrorCode093 = -2146233314;

		internal const int ErrorCode094 = -2146233318;

		internal const int ErrorCode095 = -2146233321;

		internal const int ErrorCode096 = -2146233317;

		internal const int ErrorCode097 = -2146233320;

		internal const int ErrorCode098 = -2146233322;

		internal const int ErrorCode099 = -2146233312;

		internal const int ErrorCode100 = -2146233319;

		internal const int ErrorCode101 = -2146828231;

		internal const int ErrorCode102 = -2146828277;

		internal const int ErrorCode103 = -2146828235;

		internal const int ErrorCode104 = -2146828281;

		internal const int ErrorCode105 = -2146828260;

		internal const int ErrorCode106 = -2146828282;

		internal const int ErrorCode107 = -2146828213;

		internal const int ErrorCode108 = -2146828212;

		internal const int ErrorCode109 = -2146828218;

		internal const int ErrorCode110 = -2144665569;

		internal const int ErrorCode111 = -2144665570;

		internal const int ErrorCode112 = -2147467259;

		internal const int ErrorCode113 = -2147024890;

		internal const int ErrorCode114 = -2147483624;

		internal const int ErrorCode115 = -2147483634;

		internal const int ErrorCode116 = -2147483635;

		internal const int ErrorCode117 = -2147024809;

		internal const int ErrorCode118 = -2144665580;

		internal const int ErrorCode119 = -2147467263;

		internal const int ErrorCode120 = -2147024882;

		internal const int ErrorCode121 = -2147467261;

		internal const int ErrorCode122 = -2144665590;

		internal const int ErrorCode123 = -2147024703;

		internal const int ErrorCode124 = -2147024829;

		internal const int ErrorCode125 = -2147024843;

		internal const int ErrorCode126 = -2147023503;

		internal const int ErrorCode127 = -2147023782;

		internal const int ErrorCode128 = -2147023739;

		internal const int ErrorCode129 = -2147024704;

		internal const int ErrorCode130 = -2147023504;

		internal const int ErrorCode131 = -2147023890;

		internal const int ErrorCode132 = -2147024894;

		internal const int ErrorCode133 = -2147023742;

		internal const int ErrorCode134 = -2147024773;

		internal const int ErrorCode135 = -2147024714;

		internal const int ErrorCode136 = -2147024809;

		internal const int ErrorCode137 = -2147024863;

		internal const int ErrorCode138 = -2147024770;

		internal const int ErrorCode139 = -2147023783;

		internal const int ErrorCode140 = -2147023898;

		internal const int ErrorCode141 = -2147024608;

		internal const int ErrorCode142 = -2147024875;

		internal const int ErrorCode143 = -2147024786;

		internal const int ErrorCode144 = -2147024893;

		internal const int ErrorCode145 = -2147024864;

		internal const int ErrorCode146 = -2147023436;

		internal const int ErrorCode147 = -2147024892;

		internal const int ErrorCode148 = -2147023891;

		internal const int ErrorCode149 = -2147023500;

		internal const int ErrorCode150 = -2146234302;

		internal const int ErrorCode151 = -2146234286;

		internal const int ErrorCode152 = -2146234296;

		internal const int ErrorCode153 = -2146234288;

		internal const int ErrorCode154 = -2146234297;

		internal const int ErrorCode155 = -2146234303;

		internal const int ErrorCode156 = -2146234287;

		internal const int ErrorCode157 = -2146234300;

		internal const int ErrorCode158 = -2146234304;

		internal const int ErrorCode159 = -2146234299;

		internal const int ErrorCode160 = -2146697212;

		internal const int ErrorCode161 = -2146697205;

		internal const int ErrorCode162 = -2146697209;

		internal const int ErrorCode163 = -2146697208;

		internal const int ErrorCode164 = -2146697210;

		internal const int ErrorCode165 = -2146697211;

		internal const int ErrorCode166 = -2146697203;

		internal const int ErrorCode167 = -2146233212;

		internal const int ErrorCode168 = -2146233213;

		internal const int ErrorCode169 = -2146233183;

		internal const int ErrorCode170 = -2146233216;

		internal const int ErrorCode171 = -2146233240;

		internal const int ErrorCode172 = -2146233244;

		internal const int ErrorCode173 = -2146233184;

		internal const int ErrorCode174 = -2146233214;

		internal const int ErrorCode175 = -2146233242;

		internal const int ErrorCode176 = -2146233245;

		internal const int ErrorCode177 = -2146233264;

		internal const int ErrorCode178 = -2146233243;

		internal const int ErrorCode179 = -2146233181;

		internal const int ErrorCode180 = -2146233180;

		internal const int ErrorCode181 = -2146233246;

		internal const int ErrorCode182 = -2146233247;

		internal const int ErrorCode183 = -2146233248;

		internal const int ErrorCode184 = -2146233182;

		internal const int ErrorCode185 = -2146233241;

		internal const int ErrorCode186 = -2146233239;

		internal const int ErrorCode187 = -2146233215;

		internal const int ErrorCode188 = -2146233210;

		internal const int ErrorCode189 = -2146233211;

		internal const int ErrorCode190 = -2146233966;

		internal const int ErrorCode191 = -2146233882;

		internal const int ErrorCode192 = -2146234346;

		internal const int ErrorCode193 = -2147483629;

		internal const int ErrorCode194 = -2147483637;

		internal const int ErrorCode195 = -2147483633;

		internal const int ErrorCode196 = -2146233341;

		internal const int ErrorCode197 = -2146233343;

		internal const int ErrorCode198 = -2146233342;

		internal const int ErrorCode199 = -2147287037;

		/// <summary>
		/// These last six are declared public, but the enclosing class is internal, so they are
		/// still visible only inside this assembly.
		/// </summary>
		public const int ErrorCode200 = -2147024893;

		public const int ErrorCode201 = -2147024858;

		public const int ErrorCode202 = -2146232799;

		public const int ErrorCode203 = -2147024894;

		public const int ErrorCode204 = -2146232800;

		public const int ErrorCode205 = -2147024690;
	}

	/// <summary>
	/// Backed by a single byte, with implicit values 0, 1 and 2, so a value fits in one byte
	/// wherever it is stored or marshalled.
	/// </summary>
	internal enum FeedbackMode : byte
	{
		FEEDBACK_MODE_NONE,
		FEEDBACK_MODE_ANALOG,
		FEEDBACK_MODE_TACHOMETER
	}

	/// <summary>
	/// Callers can check IsRunning and read LastError as properties, and control the engine only
	/// through Reset, SendCommand and Stop.
	/// </summary>
	internal interface IMotionEngine
	{
		void Reset();

		bool IsRunning { get; }

		int LastError { get; }

		/// <summary>
		/// The default for flag is inserted at each call site when that site is compiled, so
		/// changing it later does not affect callers until they are rebuilt.
		/// </summary>
		void SendCommand(EngineCommand command, string argument, bool flag = false);

		/// <summary>
		/// force defaults to false; as with SendCommand, that default is fixed into callers when
		/// they are compiled.
		/// </summary>
		void Stop(bool force = false);
	}

	/// <summary>
	/// Byte-backed with implicit values 0 (ADVANCED_UPDATE), 1 (BASIC_UPDATE) and 2 (PERIOD).
	/// </summary>
	internal enum PErrorUpdateMode : byte
	{
		PERROR_ADVANCED_UPDATE,
		PERROR_BASIC_UPDATE,
		PERROR_PERIOD
	}

	/// <summary>
	/// GetStatus is pinned to 0 and each later member counts up by one, giving 17 codes from 0 to
	/// 16 (ConfigureThreading = 16); inserting a member mid-list renumbers all codes after it.
	/// </summary>
	internal enum CommandCode2 : int
	{
		GetStatus = 0,
		SetupPulseEngine,
		GetAxisParameters,
		SetAxisParameters,
		SetPosition,
		SetState,
		Move,
		ExternalOutputsGet,
		ExternalOutputsSet,
		FillBuffer,
		ClearBuffer,
		RebootEngine,
		StartHoming,
		StopHoming,
		StartProbing,
		StopProbing,
		ConfigureThreading
	}

	/// <summary>
	/// As a struct it has sequential layout by default, so the marshalled form is the 8 payload
	/// bytes followed by the 4-byte Counter at offset 8, 12 bytes in all; a default instance has a
	/// null Payload.
	/// </summary>
	internal struct StatusPacket
	{
		/// <summary>
		/// ByValArray makes the marshaller copy the array inline as exactly 8 bytes instead of
		/// passing a pointer.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Payload;

		public int Counter;
	}

	/// <summary>
	/// Marshals as 32 inline key bytes followed directly by 8 nonce bytes, 40 bytes with no
	/// padding, since both fields are byte arrays.
	/// </summary>
	internal struct KeyMaterial
	{
		/// <summary>
		/// SizeConst fixes the inline size at 32 bytes; the managed array must be allocated by the
		/// caller, since a default instance leaves both arrays null.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
		public byte[] Key;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Nonce;
	}
}

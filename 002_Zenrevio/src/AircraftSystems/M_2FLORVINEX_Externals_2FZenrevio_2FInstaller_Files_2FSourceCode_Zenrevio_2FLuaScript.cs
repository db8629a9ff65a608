/*
 * Declares shared enums and two interfaces: unit and waypoint option sets, a 32-bit change mask
 * with named composites, and simulator platform and version identifiers. It also declares
 * contracts for resolving entity names and for sending an HTTP request whose result comes back as
 * an ApiResponse for a caller-chosen response type.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace AircraftSystems
{
	internal enum AngleUnit : int
	{
		RADIANS,
		DEGREES,
		METERS

	}
	[Flags]
	internal enum WaypointFlags
    {
		/// <summary>
		/// NONE takes 0 implicitly, the next members start at bit 2, and ON_GROUND jumps to
		/// 0x00100000.
		/// </summary>
		NONE,
		SPEED_REQUESTED = 0x00000004,
		THROTTLE_REQUESTED = 0x00000008,

		COMPUTE_VERTICAL_SPEED = 0x00000010,
		ALTITUDE_IS_AGL = 0x00000020,

		ON_GROUND = 0x00100000,
		REVERSE = 0x00200000,
		WRAP_TO_FIRST = 0x00400000,

	}
	[Flags]
	internal enum ChangeFlags : uint
	{
		None = 0u,
		Bit0 = 1u,
		Bit1 = 2u,
		Bit2 = 4u,
		Bit1Bit2 = 6u,
		Bit3 = 8u,
		Bit4 = 16u,
		Bit5 = 32u,
		Bit6 = 64u,
		Bit7 = 128u,
		Bit8 = 256u,
		Bit9 = 512u,
		Bit10 = 1024u,
		Bit11 = 2048u,
		Bit12 = 4096u,
		Bit13 = 8192u,
		Bit14 = 16384u,
		Bit15 = 32768u,
		Bit16 = 65536u,
		Bit17 = 131072u,
		Bit18 = 262144u,
		Bit19 = 524288u,
		Bit20 = 1048576u,
		Bit21 = 2097152u,
		Bit22 = 4194304u,
		Bit23 = 8388608u,
		Bit24 = 16777216u,
		Bit25 = 33554432u,
		Bit26 = 67108864u,
		Bit27 = 134217728u,
		Bit28 = 268435456u,
		Bit29 = 536870912u,
		Bit30 = 1073741824u,
		Bit31 = 2147483648u,
		/// <summary>
		/// LowBitsCombined is 0x8E00 (36352). CompositeC, 0x02020100, is a subset of CompositeA, so
		/// any value holding all of CompositeA also holds every bit of CompositeC.
		/// </summary>
		LowBitsCombined = Bit15 | Bit11 | Bit10 | Bit9,
		CompositeA = Bit28 | Bit25 | Bit17 | Bit15 | Bit14 | Bit13 | Bit12 | Bit8 | Bit6,
		CompositeB = Bit29 | Bit26 | Bit25 | Bit22,
		CompositeC = Bit25 | Bit17 | Bit8,
	}
	public enum SimPlatform
	{
		MSFS ,
		XPlane,
		Embedded ,
		SimConnect
	}
	public enum SimulatorVersion
	{
		FSX_SP2 = 0x00,
		FSX_RTM = 0x01,
		Prepar3Dv1_4 = 0x02,
		Prepar3Dv2_0 = 0x03,
		Prepar3Dv2_1 = 0x04,
		Prepar3Dv2_2 = 0x05,
		Prepar3Dv2_3 = 0x06,
		Prepar3Dv2_4 = 0x07,
		Prepar3Dv2_5 = 0x08,
		Prepar3Dv3_0 = 0x09,
		Prepar3Dv3_1 = 0x0A,
		Prepar3Dv3_2 = 0x0B,
		Prepar3Dv3_3 = 0x0C,
		Prepar3Dv3_4 = 0x0D,
		Prepar3Dv4_0 = 0x0E,
		Prepar3Dv4_1 = 0x0F,
		FSW = 0x10,
	}

	public interface IEntityNameResolver
	{
		string ResolveName(BeldaLor.GlobalEntityId entityId);
	}

	internal interface IRequestSender
	{
		ApiResponse SendRequest(Type responseType, HttpRequestMessage request, IEnumerable<RequestHeader> headers);
	}
}

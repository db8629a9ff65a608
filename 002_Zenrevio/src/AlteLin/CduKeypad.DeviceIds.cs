/*
 * Declares two byte-backed enumerations nested in the partial CduKeypad class: one numbers devices
 * with consecutive values, the other numbers ports in blocks grouped by kind, with the text lines
 * last.
 */
using System.IO.Ports;

using BeldaLor;
using CyvoTor;


namespace AlteLin
{
	internal partial class CduKeypad : IPanelView, IDeviceNotifier, IHardwareProvider
	{
		/// <summary>
		/// Values run without gaps from 224 to 254, so Device_N equals 224 + N, and 255 is left
		/// unassigned.
		/// </summary>
		private enum DeviceId : byte
		{
			Device_0 = 224,
			Device_1 = 225,
			Device_2 = 226,
			Device_3 = 227,
			Device_4 = 228,
			Device_5 = 229,
			Device_6 = 230,
			Device_7 = 231,
			Device_8 = 232,
			Device_9 = 233,
			Device_10 = 234,
			Device_11 = 235,
			Device_12 = 236,
			Device_13 = 237,
			Device_14 = 238,
			Device_15 = 239,
			Device_16 = 240,
			Device_17 = 241,
			Device_18 = 242,
			Device_19 = 243,
			Device_20 = 244,
			Device_21 = 245,
			Device_22 = 246,
			Device_23 = 247,
			Device_24 = 248,
			Device_25 = 249,
			Device_26 = 250,
			Device_27 = 251,
			Device_28 = 252,
			Device_29 = 253,
			Device_30 = 254,
		}

		/// <summary>
		/// Each port kind starts its block on a multiple of 16, and values within a block rise by
		/// one from that start.
		/// </summary>
		private enum PortId : byte
		{
			/// <summary>
			/// An input's value is its port number minus one; for example, Port5_In is 4.
			/// </summary>
			Port1_In = 0,
			Port2_In = 1,
			Port3_In = 2,
			Port4_In = 3,
			Port5_In = 4,
			Port6_In = 5,
			Port7_In = 6,
			Port8_In = 7,
			Port9_In = 8,
			Port10_In = 9,
			Port11_In = 10,
			Port12_In = 11,
			Port13_In = 12,
			Port14_In = 13,
			Port15_In = 14,
			Port16_In = 15,

			/// <summary>
			/// Each output is offset by 16 from the matching input, so Port5_Out is 4 + 16 = 20.
			/// </summary>
			Port1_Out = 16,
			Port2_Out = 17,
			Port3_Out = 18,
			Port4_Out = 19,
			Port5_Out = 20,
			Port6_Out = 21,
			Port7_Out = 22,
			Port8_Out = 23,
			Port9_Out = 24,
			Port10_Out = 25,
			Port11_Out = 26,
			Port12_Out = 27,
			Port13_Out = 28,
			Port14_Out = 29,
			Port15_Out = 30,
			Port16_Out = 31,

			Servo1 = 32,
			Servo2 = 33,
			Servo3 = 34,
			Servo4 = 35,
			Servo5 = 36,
			Servo6 = 37,
			Servo7 = 38,
			Servo8 = 39,
			Servo9 = 40,
			Servo10 = 41,
			Servo11 = 42,
			Servo12 = 43,
			Servo13 = 44,
			Servo14 = 45,
			Servo15 = 46,
			Servo16 = 47,

			Encoder1 = 48,
			Encoder2 = 49,
			Encoder3 = 50,
			Encoder4 = 51,
			Encoder5 = 52,
			Encoder6 = 53,
			Encoder7 = 54,
			Encoder8 = 55,
			Encoder9 = 56,
			Encoder10 = 57,
			Encoder11 = 58,
			Encoder12 = 59,
			Encoder13 = 60,
			Encoder14 = 61,
			Encoder15 = 62,
			Encoder16 = 63,

			/// <summary>
			/// Only nine registers exist, at 80 to 88, which leaves 64 to 79 and 89 to 95
			/// unassigned.
			/// </summary>
			Register1 = 80,
			Register2 = 81,
			Register3 = 82,
			Register4 = 83,
			Register5 = 84,
			Register6 = 85,
			Register7 = 86,
			Register8 = 87,
			Register9 = 88,

			Analog1 = 96,
			Analog2 = 97,
			Analog3 = 98,
			Analog4 = 99,
			Analog5 = 100,
			Analog6 = 101,
			Analog7 = 102,
			Analog8 = 103,
			Analog9 = 104,
			Analog10 = 105,
			Analog11 = 106,
			Analog12 = 107,
			Analog13 = 108,
			Analog14 = 109,
			Analog15 = 110,
			Analog16 = 111,

			/// <summary>
			/// The text lines take 128 to 131, which leaves 112 to 127 unassigned after the analog
			/// block.
			/// </summary>
			TextLine1 = 128,
			TextLine2 = 129,
			TextLine3 = 130,
			TextLine4 = 131,
		}
	}
}

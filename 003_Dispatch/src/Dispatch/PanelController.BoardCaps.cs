/*
 * Describes a board in the layout that the interfaceIT_GetBoardInfo import writes through its ref
 * BoardCaps parameter. A struct's fields are marshaled in declaration order, so adding, removing,
 * reordering or resizing any field shifts every later offset.
 */
using Dispatch;
using System.Runtime.InteropServices;

namespace Dispatch
{
	internal partial class PanelController
	{
		private struct BoardCaps
		{
			public int SwitchCount;

			public int LedCount;

			public int DatalineCount;

			public int SevenSegmentDigits;

			public int DisplayCount;

			public int AnalogInputCount;

			public int AnalogInputBits;

			public int ButtonCount;

			public int DisplayRows;

			public int DisplayColumns;

			public int FirmwareMajor;

			public int FirmwareMinor;

			public int HardwareRevision;

			public int SerialFlags;

			public int ReservedA;

			public int ReservedB;

			public int ReservedC;

			public int ReservedD;

			public int ReservedE;

			public int ReservedF;

			public int ReservedG;

			/// <summary>
			/// ByValTStr copies a fixed inline buffer whose SizeConst counts the terminating null,
			/// so at most 4 characters come back here and at most 8 in SerialNumber.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
			public string ProductCode;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
			public string SerialNumber;

			public int OptionFlags;

			public int ExtendedFlags;
		}
	}
}

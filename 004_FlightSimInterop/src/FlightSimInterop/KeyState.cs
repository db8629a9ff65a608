/*
 * Key record holding the key code, Shift, Ctrl, Alt and press states as single bytes, plus an int
 * count.
 */
namespace FlightSimInterop
{
	internal struct KeyState
	{
		public byte KeyCode;
		public byte Shift;
		public byte Ctrl;
		public byte Alt;
		public byte Pressed;
		public byte Released;
		public byte Sticky;
		public int Count;
	}
}

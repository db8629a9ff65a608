/*
 * Keeps a raw nint handle alongside a SafeFileHandle and an int of options.
 */
using Microsoft.Win32.SafeHandles;

namespace FlightSimInterop;

internal struct NativeFileHandle
{
	internal nint Handle;

	internal SafeFileHandle FileHandle;

	internal int Options;
}

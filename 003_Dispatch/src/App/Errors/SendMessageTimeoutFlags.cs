/*
 * Bit flags named after the Win32 SendMessageTimeout options, which can be combined with bitwise
 * OR.
 */
namespace App.Errors
{
	[System.Flags]
	internal enum SendMessageTimeoutFlags : uint
	{
		SMTO_NORMAL = 0u,
		SMTO_BLOCK = 1u,
		SMTO_ABORTIFHUNG = 2u,
		SMTO_NOTIMEOUTIFNOTHUNG = 8u
	}
}

/*
 * Platform kinds; Unknown is 0, so it is the default value.
 */
namespace App.Errors
{
	internal enum OperatingSystemKind
	{
		Unknown,
		Windows,
		Linux,
		Darwin,
		FreeBSD
	}
}

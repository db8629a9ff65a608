/*
 * Identifies the host operating system, with Unknown as the zero default.
 */
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace App.Pipeline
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

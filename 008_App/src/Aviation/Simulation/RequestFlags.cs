/*
 * Request flags: DEFAULT is 0 and TAGGED is the bit 1.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	[Flags]
	internal enum RequestFlags
	{
		DEFAULT,
		TAGGED,
	}
}

/*
 * Blocking flags: DEFAULT is the value 0 and BLOCK is the bit 1.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	[Flags]
	internal enum BlockFlags
	{
		DEFAULT,
		BLOCK,
	}
}

/*
 * Option flags: TAGGED (1) and UNBLOCK (2) are separate bits that can be combined.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	[Flags]
	internal enum OptionFlags
	{
		DEFAULT,
		TAGGED,
		UNBLOCK,
	}
}

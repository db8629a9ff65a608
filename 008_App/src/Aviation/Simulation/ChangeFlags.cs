/*
 * Change flags: CHANGED (1) and TAGGED (2) are separate bits, so both may be set.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	[Flags]
	internal enum ChangeFlags
	{
		DEFAULT,
		CHANGED,
		TAGGED,
	}
}

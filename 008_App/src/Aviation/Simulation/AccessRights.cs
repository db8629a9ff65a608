/*
 * Bit flags for access rights; UpdatedContent (6) holds the ModifyExistingContent bit (2) plus bit
 * 4.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	[Flags]
	internal enum AccessRights
	{
		None = 0,
		Read = 1,
		ModifyExistingContent = 2,
		UpdatedContent = 6,
	}
}

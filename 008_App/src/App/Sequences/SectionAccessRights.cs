/*
 * Bit flags combined by OR; StandardRights is a multi-bit mask, and the other five each take one
 * bit, 0 through 4.
 */
using System;
namespace App.Sequences;
[Flags]
internal enum SectionAccessRights : uint
{
	StandardRights = 983040u,
	Query = 1u,
	MapWrite = 2u,
	MapRead = 4u,
	MapExecute = 8u,
	SectionExtendSize = 0x10u
}

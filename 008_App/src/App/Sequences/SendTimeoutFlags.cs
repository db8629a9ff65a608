/*
 * Flags combined by OR; SMTO_NORMAL is zero, so it adds no bit and HasFlag on it is always true.
 */
using System;
namespace App.Sequences;
[Flags]
internal enum SendTimeoutFlags : uint
{
	SMTO_NORMAL = 0u,
	SMTO_BLOCK = 1u,
	SMTO_ABORTIFHUNG = 2u,
	SMTO_NOTIMEOUTIFNOTHUNG = 8u
}

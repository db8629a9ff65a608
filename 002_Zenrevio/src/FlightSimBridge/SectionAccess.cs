/*
 * Flags enum of access rights combined by bitwise OR; Query through SectionExtendSize are single
 * bits.
 */
using System;

namespace FlightSimBridge
{
	[Flags]
	internal enum SectionAccess : uint
	{
		StandardRights = 983040u,
		Query = 1u,
		MapWrite = 2u,
		MapRead = 4u,
		MapExecute = 8u,
		SectionExtendSize = 16u
	}
}

/*
 * Inclusion bits where Default and Itself share the value 1, so WithMembers (3) equals Itself |
 * Members.
 */
using System;

namespace FlightSimBridge;

[Flags]
internal enum InclusionMode
{
	Default = 1,
	Itself = 1,
	Members = 2,
	WithMembers = 3
}

/*
 * Default (0x7) equals Access | Assign | InstantiatedWithFixedConstructorSignature and leaves out
 * the 0x8 bit.
 */
using System;

namespace FlightSimInterop;

[Flags]
internal enum ConstructorBinding
{
	Default = 0x7,
	Access = 0x1,
	Assign = 0x2,
	InstantiatedWithFixedConstructorSignature = 0x4,
	InstantiatedNoFixedConstructorSignature = 0x8
}

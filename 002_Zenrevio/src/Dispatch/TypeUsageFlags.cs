/*
 * Default is 7, which is Access | Assign | InstantiatedWithFixedConstructorSignature, leaving out
 * the 8 bit.
 */
using System;

namespace Dispatch
{
	[Flags]
	internal enum TypeUsageFlags
	{
		Default = 7,
		Access = 1,
		Assign = 2,
		InstantiatedWithFixedConstructorSignature = 4,
		InstantiatedNoFixedConstructorSignature = 8
	}
}

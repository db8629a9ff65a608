/*
 * Subtype codes are byte-sized so each fits in one byte; BinaryOld and UuidOld carry Obsolete
 * attributes, so referencing them raises compiler warnings.
 */
using System;

namespace Dispatch
{
	internal enum BinarySubtype : byte
	{
		Binary,
		Function,
		[Obsolete("This type has been deprecated in the BSON specification. Use Binary instead.")]
		BinaryOld,
		[Obsolete("This type has been deprecated in the BSON specification. Use Uuid instead.")]
		UuidOld,
		Uuid,
		Md5,
		UserDefined = 128
	}
}

/*
 * Byte-sized enum of BSON binary subtype codes, counting up from zero except UserDefined, which is
 * fixed at 128.
 */
using System;
namespace FlightSimInterop
{
	internal enum BsonSubtype : byte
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

/*
 * Tags BSON binary data with a one-byte subtype. BinaryOld and UuidOld take 2 and 3 implicitly,
 * and any code that uses them gets an Obsolete warning.
 */
using System;

namespace FlightSimInterop;

internal enum BsonBinarySubtype : byte
{
	Binary,
	Function,
	[Obsolete("This type has been deprecated in the BSON specification. Use Binary instead.")]
	BinaryOld,
	[Obsolete("This type has been deprecated in the BSON specification. Use Uuid instead.")]
	UuidOld,
	Uuid = 4,
	Md5 = 5,
	UserDefined = 128
}

/*
 * Byte-sized subtype codes for BSON binary data; the members marked Obsolete are subtypes that
 * BSON has deprecated.
 */
using System;

namespace AircraftSystems
{
	internal enum BinarySubtype : byte
	{
		Binary = 0,
		Function = 1,
		[Obsolete("This type has been deprecated in the BSON specification. Use Binary instead.")]
		BinaryOld = 2,
		[Obsolete("This type has been deprecated in the BSON specification. Use Uuid instead.")]
		UuidOld = 3,
		Uuid = 4,
		Md5 = 5,
		/// <summary>
		/// In BSON, subtype values from 128 upward are user-defined.
		/// </summary>
		UserDefined = 128
	}
}

/*
 * Two enums give the BSON element type codes as signed bytes, so casting a member gives the type
 * byte that marks an element.
 */
using System;
namespace App.Codec
{
    enum BsonType : SByte
    {
        Number = 1,
        String = 2,
        Object = 3,
        Array = 4,
        Binary = 5,
        Undefined = 6,
        Oid = 7,
        Boolean = 8,
        Date = 9,
        Null = 10,
        Regex = 11,
        Reference = 12,
        Code = 13,
        Symbol = 14,
        CodeWScope = 15,
        Integer = 16,
        TimeStamp = 17,
        Long = 18,

        /// <summary>
        /// MinKey is -1 because the sbyte base type holds the byte 0xFF as -1.
        /// </summary>
        MinKey = -1,
        MaxKey = 127
    }
    /// <summary>
    /// Has the same names and values as BsonType, so one converts to the other by a plain cast.
    /// </summary>
    enum BsonElementType : SByte
    {
        Number = 1,
        String = 2,
        Object = 3,
        Array = 4,
        Binary = 5,
        Undefined = 6,
        Oid = 7,
        Boolean = 8,
        Date = 9,
        Null = 10,
        Regex = 11,
        Reference = 12,
        Code = 13,
        Symbol = 14,
        CodeWScope = 15,
        Integer = 16,
        TimeStamp = 17,
        Long = 18,

        MinKey = -1,
        MaxKey = 127
    }
}

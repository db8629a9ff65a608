/*
 * Lists BSON element type codes as signed bytes, so MinKey can be -1 and MaxKey 127, the sbyte
 * maximum.
 */
namespace App.Diagnostics {
internal enum BsonType : sbyte {
Number = 0x01,
String = 0x02,
Object = 0x03,
Array = 0x04,
Binary = 0x05,
Undefined = 0x06,
Oid = 0x07,
Boolean = 0x08,
Date = 0x09,
Null = 0x0A,
Regex = 0x0B,
Reference = 0x0C,
Code = 0x0D,
Symbol = 0x0E,
CodeWScope = 0x0F,
Integer = 0x10,
TimeStamp = 0x11,
Long = 0x12,

MinKey = -1,
MaxKey = 0x7F,
 }}

/*
 * Reading modes numbered implicitly: Read is 0 and default, ReadAsBoolean is 9.
 */
namespace App.Serialization
{
    enum ReadMode
    {
        Read,
        ReadAsInt32,
        ReadAsInt64,
        ReadAsBytes,
        ReadAsString,
        ReadAsDecimal,
        ReadAsDateTime,
        ReadAsDateTimeOffset,
        ReadAsDouble,
        ReadAsBoolean,
    }
}

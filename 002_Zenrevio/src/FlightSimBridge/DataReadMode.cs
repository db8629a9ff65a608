/*
 * Ten read modes numbered implicitly from Read at 0 upward.
 */
namespace FlightSimBridge;

internal enum DataReadMode 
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

/*
 * Selects how a JSON value is read; plain Read is the zero default.
 */
namespace Dispatch
{
	internal enum JsonReadMode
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
		ReadAsBoolean
	}
}

/*
 * Parse outcomes: more input needed, done, invalid, or data too big.
 */
namespace Dispatch
{
	internal enum ParseResult
	{
		NeedMoreData,
		Done,
		Invalid,
		DataTooBig
	}
}

/*
 * Selects Double (0, the default) or Decimal for float parsing.
 */
namespace Interop
{
	public enum FloatParseMode
	{
		Double,
		Decimal
	}
}

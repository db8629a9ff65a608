/*
 * Public enum choosing Double, which is zero, or Decimal.
 */
namespace FlightSimBridge
{
    public enum NumericType
	{
        Double,
        Decimal
    }
}

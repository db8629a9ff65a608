/*
 * Integer range pair; nothing here keeps Minimum at or below Maximum.
 */
namespace FlightSimBridge;

internal struct IntPair
{
  public int Minimum;
  public int Maximum;
}

/*
 * Accepts an integer target position to move or set toward.
 */
namespace FlightSimBridge;

public interface IPositionTarget
{
  void SetTarget( int target );
}

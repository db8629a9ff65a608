/*
 * Selects an item by its integer index on the implementing object.
 */
namespace FlightSimBridge;

public interface ISelectable
{
  void SelectIndex( int index );
}

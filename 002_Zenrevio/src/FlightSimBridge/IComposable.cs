/*
 * Combines this object with another, returning a composed IComposable result.
 */
namespace FlightSimBridge;

internal interface IComposable
{
  IComposable Compose(IComposable other);
}

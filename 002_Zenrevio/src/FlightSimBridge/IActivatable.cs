/*
 * Contract for objects that can apply their options on request.
 */
namespace FlightSimBridge;

internal interface IActivatable
{
  void ActivateOptions();
}

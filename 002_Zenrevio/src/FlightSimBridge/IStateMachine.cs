/*
 * State machine contract covering event transitions, input handling, reset, begin, an active flag,
 * and a nullable flag lookup.
 */
namespace FlightSimBridge;

internal interface IStateMachine {
  void Transition(StateContext context, StateEvent stateEvent);
  void Handle(StateInput input);
  void Reset();
  void Begin();
  bool IsActive();
  void SetActive(bool active);
  bool? GetFlag(bool value);
}

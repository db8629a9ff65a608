/*
 * Contract for setting a state from a binding source and reading it back.
 */
namespace FlightSimInterop
{
    internal interface ISwitchState
    {
        void SetState(BindingSource source, bool state);
        BindingSource GetState();
    }
}

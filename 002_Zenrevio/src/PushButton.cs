/*
 * A two-state push button (Off, Pushed) that forwards each selection change as a bool to a
 * supplied action, true only for index 1. When an aural entity id is given, it also builds a
 * companion Off/On switch whose selection sets IsLatchEnabled the same way.
 */
using PrivoLia.SimulationAssets.Definitions.A320;
using System;


public class PushButton : MultiStateSwitch
{
    private MultiStateSwitch latchSwitch;

    public bool IsLatchEnabled;

    private Action<bool> action;

    /// <summary>
    /// The action passed to the constructor must be non-null, since it is invoked directly.
    /// </summary>
    public void SetLatchedState(bool value)
    {
        action(value);
    }

    /// <summary>
    /// ciduChannel becomes the base's entity id and simVarName its element category; the companion
    /// switch reuses simVarName and takes aural as its id.
    /// </summary>
    public PushButton(string name, BeldaLor.GlobalEntityId ciduChannel, BeldaLor.GlobalEntityId aural, ElementCategory simVarName, Action<bool> action) :
        base(name, ciduChannel, simVarName, new string[] { "Off", "Pushed" })
    {
        this.action = action;

        this.StateChanged += ToggleSwitch_OnValueChanged;

        if (aural != null)
        {
            this.latchSwitch = new MultiStateSwitch(name + " latch", aural, simVarName, AuralSwitch_OnValueChanged, new string[] { "Off", "On" });
        }
    }

    private void ToggleSwitch_OnValueChanged(int oldState, int newState)
    {
        bool eh_state = false;
        // Any index other than 1 maps to false.
        if (1 == newState) eh_state = true;

        this.SetLatchedState(eh_state);
    }

    private void AuralSwitch_OnValueChanged(int oldState, int newState)
    {
        bool eh_state = false;
        if (1 == newState) eh_state = true;
        this.IsLatchEnabled = eh_state;
    }
}

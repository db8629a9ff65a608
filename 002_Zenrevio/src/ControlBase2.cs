/*
 * Computes an elevator order and writes it, with the elevator limit, to the aircraft panel. Update
 * refreshes Callback and Descriptor only while IsPowered is false, and does so before using them.
 * Definition is refreshed on every call, and its MaximumLimit goes to the captain or first officer
 * entity according to Descriptor's side.
 */
using System;
using System.Runtime.CompilerServices;
using Limits = PrivoLia.Limits;
using AlteLin;

internal class ControlBase2
{
    internal PilotControls Definition;
    internal ValueLimiter Descriptor;
    internal ControlBase Callback;
    private double? currentValue;
    protected Aircraft Panel;
    internal bool IsPowered;
    /// <summary>
    /// True when any of the three panel entities is set.
    /// </summary>
    bool IsEngaged => Panel.IsSet(ObdeTro.GlobalEntityEnum.I_FC_ELEVATOR_CAPT_PTTDEF) || Panel.IsSet(ObdeTro.GlobalEntityEnum.I_FC_ELEVATOR_FO_PTTDEF) || Panel.IsSet(ObdeTro.GlobalEntityEnum.I_XP_EFCP_MAN_PITCH_CTRL);
    protected double? CurrentValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return currentValue;
        }
        // A null value is written as NaN; this setter does not touch currentValue.
        set => Panel.SetValue(ObdeTro.GlobalEntityEnum.A_MIP_PITCH_ANGLE_ORDER, value ?? float.NaN);
    }
    public virtual double MaximumLimit => Definition.MaxValue;
    public ControlBase2(Aircraft aircraft)
    {
        Panel = aircraft;
    }
    public double Calculate()
    {
        // The sign comes from Descriptor's side. The angle argument is Callback.MaximumLimit
        // converted from degrees to radians, so 90 becomes π/2, and the product is rounded to two
        // decimals.
        return CurrentValue ?? Math.Round(
              (Descriptor.GetSide() >= 0 ? Descriptor.MaximumLimit : -Callback.MaximumLimit)
            * Limits.GetElevatorMaximumAngle(Callback.MaximumLimit / 180.0 * Math.PI),
            2
        );
    }
    public virtual void Update()
    {
        // inputs
        if (!IsPowered)
        {
            Callback.Update();
            Descriptor.Update();
            // A number is written only when Callback is engaged and this control is not; otherwise
            // the panel gets NaN.
            this.CurrentValue = Callback.IsEngaged && !IsEngaged ? Calculate() : (double?)null;
        }

        Definition.Update();

        // outputs
        if (Descriptor.GetSide() == 1)
        {
            // Side 1 feeds the captain entity and side 0 the first officer entity; any other side
            // writes nothing.
            Panel.SetValue(ObdeTro.GlobalEntityEnum.A_FC_ELEVATOR_CAPT, Definition.MaximumLimit);
        }
        if (Descriptor.GetSide() == 0)
        {
            Panel.SetValue(ObdeTro.GlobalEntityEnum.A_FC_ELEVATOR_FO, Definition.MaximumLimit);
        }
    }
}

internal class ElevatorControl : ControlBase2
{
    public ElevatorControl(Aircraft aircraft) : base(aircraft)
    {
        Definition = new PilotControls("Elevator", "Max down", "Max up", ObdeTro.GlobalEntityEnum.A_FC_ELEVATOR_CAPT, ObdeTro.GlobalEntityEnum.A_FC_ELEVATOR_FO, null, null, true);
    }
}

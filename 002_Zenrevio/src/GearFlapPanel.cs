/*
 * Drives a gear-and-flap device through GFDev.dll. SetEntityState keeps the gear light as a bit in
 * Brake and sends the whole byte to the device. GetRange polls the wheel and the switch byte, and
 * when the switch byte changes it raises the flap LVars; both calls use the base class's
 * DeviceIndex.
 */
using ObdeTro;
using CyvoTor;
using System.Collections.Generic;
using System.Runtime.InteropServices;

class GearFlapPanel : HardwareElement
{
    private Dictionary<GlobalEntityEnum, int> dctConnectedSwitches = new Dictionary<GlobalEntityEnum, int>();

    /// <summary>
    /// flapValue holds the last switch byte read, so flap LVars are set only when it changes; Brake
    /// holds the indicator bits last sent to the device.
    /// </summary>
    byte flapValue, Brake;
    private MultiStateSwitch actualFlaps;
    
    /// <summary>
    /// Bit masks: 1 is the gear indicator bit sent out, while 2 and 4 are the flap bits read back
    /// in the switch byte.
    /// </summary>
    enum GearFlapCommand : byte
    {
        flapDown = 2,
        flapUp = 4,
        GearUp = 1
    }

    [DllImport("GFDev.dll", EntryPoint = "GFLGT_SetIndicators", CallingConvention = CallingConvention.Cdecl)] private extern static int GFLGT_SetIndicators(int nDevIndex, byte bIndicatorState);
    [DllImport("GFDev.dll", EntryPoint = "GFLGT_GetControlVals", CallingConvention = CallingConvention.Cdecl)] private extern static int GFLGT_GetControlVals(int nDevIndex, out short pnWheelVal, out byte pbSwitchVals);
    
    internal override string Label { get { return "GF-LGT"; } }

    public GearFlapPanel(string port, ushort productID) : base(port, productID)
    {
        this.actualFlaps = (MultiStateSwitch)DeviceElement.FindById(EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_FLAP));
    }
    
    public override void SetEntityState(ObdeTro.GlobalEntityEnum entity, IndicatorState state)
    {
        switch (entity)
        {
            case GlobalEntityEnum.GEAR_INDICATOR_L:
                if (state == IndicatorState.IndicatorOn)
                {
                    Brake |= (byte)GearFlapCommand.GearUp;
                }
                else
                {
                    // Clears only the gear bit and keeps any other bits; with Brake at 1 this
                    // gives 0.
                    Brake = (byte)(Brake & ~(byte)GearFlapCommand.GearUp);
                }
                int res = GFLGT_SetIndicators(DeviceIndex, Brake);
                break;

            default:
                break;
        }
    }

    public override void GetRange(out int? thrustLever, out int? speedbreaks)
    {

        short SleeveVal; byte switchVals;
        int res = GFLGT_GetControlVals(DeviceIndex, out SleeveVal, out switchVals);
        // The wheel value goes out as thrustLever and the raw switch byte as speedbreaks.
        thrustLever = SleeveVal;
        speedbreaks = switchVals;

        // Example: a read of 6 after 0 sets both the up (4) and down (2) LVars to 1, while a read
        // of 4 sets only the up one.
        if (flapValue != switchVals)
        {
            flapValue = switchVals;
            if ((flapValue & (byte)GearFlapCommand.flapUp) == (byte)GearFlapCommand.flapUp)
                SimHandler.Instance.SetLVar(GlobalEntityEnum.S_THROTTLE_FLAP_UP, 1);

            if ((flapValue & (byte)GearFlapCommand.flapDown) == (byte)GearFlapCommand.flapDown)
                SimHandler.Instance.SetLVar(GlobalEntityEnum.S_THROTTLE_FLAP_DOWN, 1);
        }
    }

    public override int? GetEntityValue(GlobalEntityEnum key)
    {
        // No entity value is reported for any key.
        return null;
    }
}

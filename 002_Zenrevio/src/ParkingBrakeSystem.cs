/*
 * Models cockpit controls as elements: the parking brake with its lamp, switch and hold/release
 * gates, the landing gear transfer valve, and overhead light switches each paired with a breaker.
 * For the parking brake, SetParkingBrake decides which of its sub-elements are in service, OnClose
 * tracks the lever position and FlushBuffers moves between a hold phase and a release phase. The
 * fields holdActive and brakeSet carry that phase between calls.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Phidgets.Events;
using PrivoLia.DataInterface;
using PrivoLia.Events;
using BeldaLor;
using ObdeTro;
using AlteLin;

internal class ParkingBrakeSystem : Element
{
    private Aircraft aircraft;

    private MultiStateSwitch parkingBrakeSwitch;

    private bool holdActive;

    private bool brakeSet;

    private GateElement holdGate;

    private GateElement releaseGate;

    private IndicatorLamp brakeLamp;

    private bool parkingBrakeSet;

    private bool[] brakeFlags;

    public ParkingBrakeSystem(Aircraft aircraft)
        : base()
    {
        brakeFlags = new bool[4];
        this.aircraft = aircraft;
        brakeLamp = new IndicatorLamp("Parking brake", "PKG BRAKE", EntityResolver.ToEntityId(GlobalEntityEnum.I_MIP_PARKING_BRAKE), ElementCategory.Mip, () => aircraft.PkgBrakeLightState, BeldaLor.IndicatorColor.RED);
        // Index 1 is "On", so moving the switch to On asks the aircraft to set the brake and any
        // other index releases it.
        parkingBrakeSwitch = new MultiStateSwitch("Parking brake", EntityResolver.ToEntityId(GlobalEntityEnum.S_MIP_PARKING_BRAKE), ElementCategory.Mip, (previous, current) => aircraft.PkgBrakeSet(current == 1), new string[2] { "Off", "On" });
        releaseGate = new GateElement("Parking brake release", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.B_PARKING_BRAKE_RELEASE), () => aircraft.PkgBrakeRel);
        holdGate = new GateElement("Parking brake hold", ElementCategory.Mip, EntityResolver.ToEntityId(GlobalEntityEnum.B_PARKING_BRAKE_HOLD), () => aircraft.PkgBrakeHold);
    }

    public void SetParkingBrake(bool value)
    {
        // Nothing is refreshed when the value is unchanged, so repeated calls with the same state
        // cost nothing.
        if (parkingBrakeSet == value)
        {
            return;
        }
        parkingBrakeSet = value;
        List<IDataInterface> list = new List<IDataInterface>();
        list.Add(brakeLamp);
        // On release the lamp, switch and both gates go out of service. On set the lamp and only
        // one gate come back: the hold gate if a hold is active, otherwise the release gate.
        if (!parkingBrakeSet)
        {
            list.Add(parkingBrakeSwitch);
            list.Add(releaseGate);
            list.Add(holdGate);
        }
        else
        {
            if (holdActive)
            {
                list.Add(holdGate);
            }
            else
            {
                list.Add(releaseGate);
            }
        }
        foreach (IDataInterface item in list)
        {
            item.OutOfService = !parkingBrakeSet;
            item.Refresh();
        }
    }

    public override void FlushBuffers(double elapsed)
    {
        // A hold that is active while the lever is set ends here and the release gate is shown. If
        // no hold is active yet and the switch sits at index 1, a hold starts instead. Calls with
        // brakeSet false change nothing.
        if (brakeSet && holdActive)
        {
            holdActive = false;
            parkingBrakeSwitch.Refresh();
            releaseGate.Visible = true;
        }
        else if (brakeSet && !holdActive && parkingBrakeSwitch.__Index == 1)
        {
            holdActive = true;
            holdGate.Visible = true;
            // The calling thread blocks for 500 ms after the hold gate is shown and before the
            // switch is refreshed.
            Thread.Sleep(500);
            parkingBrakeSwitch.Refresh();
        }
    }

    public override void OnClose()
    {
        // The lever counts as set only when the dataref equals exactly 1. brakeSet changes only on
        // a transition, so repeated calls with the same position do nothing.
        bool flag = aircraft.DataRef("AirbusFBW/ParkBrakeLeverPos") == 1;
        if (brakeSet != flag)
        {
            brakeSet = flag;
            if (brakeSet)
            {
                parkingBrakeSwitch.Refresh();
            }
            else
            {
                // On release any hold is cleared and both gates are hidden, leaving FlushBuffers
                // idle until the lever is set again.
                if (holdActive)
                {
                    holdActive = false;
                    parkingBrakeSwitch.Refresh();
                }
                releaseGate.Visible = false;
                holdGate.Visible = false;
            }
        }
    }
}
internal class LandingGearValve : Element
{
    public enum ValvePosition
    {
        Normal,
        Alternate
    }

    private Aircraft aircraft;

    internal MultiStateSwitch valvePosition;

    [DisplayText]
    public ValvePosition Position;

    internal LandingGearValve(Aircraft aircraft)
        : base("Landing gear transfer valve")
    {
        this.aircraft = aircraft;
        // The switch gets no entity id and is marked bypassed, so its "Normal"/"Alternate"
        // positions are held only in this object.
        valvePosition = new MultiStateSwitch("Landing gear transfer valve position", null, ElementCategory.Hydraulics, new string[2] { "Normal", "Alternate" });
        valvePosition.IsBypassed = true;
    }
}
internal class OverheadLightSwitch : MultiStateSwitch
{
    private static GlobalEntityEnum[] lightEntities = new GlobalEntityEnum[13]
    {
        GlobalEntityEnum.S_OH_LIGHT_POSITION,
        GlobalEntityEnum.S_OH_LIGHT_ANTI_COLLISION,
        GlobalEntityEnum.S_OH_LIGHT_MAIN_RET1,
        GlobalEntityEnum.S_OH_LIGHT_MAIN_RET2,
        GlobalEntityEnum.S_OH_LIGHT_TAXI,
        GlobalEntityEnum.S_OH_LIGHT_STROBE,
        GlobalEntityEnum.S_OH_LIGHT_LOGO,
        GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED1,
        GlobalEntityEnum.S_OH_LIGHT_MAIN_FIXED2,
        GlobalEntityEnum.S_OH_LIGHT_RWY1,
        GlobalEntityEnum.S_OH_LIGHT_RWY2,
        GlobalEntityEnum.S_OH_LIGHT_WHEEL_WELL,
        GlobalEntityEnum.S_OH_LIGHT_WING
    };

    private OverheadLightSwitch[] linkedSwitches;

    private Breaker breaker;

    public OverheadLightSwitch(string name, GlobalEntityEnum entity, int breakerNumber, Element parent)
        : base(name, EntityResolver.ToEntityId(entity), ElementCategory.Lights, new string[2] { "Off", "On" })
    {
        // Each light switch owns its own breaker, named after the switch and numbered by
        // breakerNumber. The given parent is attached as a child of that breaker.
        breaker = new Breaker(name, breakerNumber);
        breaker.AddChild(parent);
    }
}

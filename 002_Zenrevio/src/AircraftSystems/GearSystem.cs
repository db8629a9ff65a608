/*
 * Builds one landing-gear leg's lights and lock-fault alarm. The constructor picks four entity
 * identifiers from the leg number and then creates three lights. A green primary gear light sits
 * on indicator panel 4 and a red transit light on panel 1, and both are further conditioned by
 * IfState on the leg's node entity. A green aft-overhead light completes the set. Each light's
 * state comes from a local function that reads values from that node entity.
 */
using System;

using ObdeTro;
using CyvoTor;

namespace AircraftSystems
{
    class GearSystem : AircraftSystem
    {
        bool lockChecked;
        bool moveChecked;
        AircraftAdapter adapter;
        GearLockMonitor uplockMonitor;
        GearLockMonitor downlockMonitor;

        public AlarmMessage lockFault;

        public bool? lockState;

        public GearSystem(AircraftAdapter e, int legNumber) : base("Gear")
        {
            // Legs 0 and 1 and every other number each map to fixed entity numbers. These four
            // selections and gearName must use the same leg order so that each light reads its own
            // leg's entities.
            ObdeTro.GlobalEntityEnum datarefNode =
              (ObdeTro.GlobalEntityEnum)(
              legNumber == 0 ? 1522 : 
              legNumber == 1 ? 1521 : 1519);

            ObdeTro.GlobalEntityEnum datarefGlobal =
              (ObdeTro.GlobalEntityEnum)(
              legNumber == 0 ? 1 : 
              legNumber == 1 ? 3 : 2);


            ObdeTro.GlobalEntityEnum datarefUp =
              (ObdeTro.GlobalEntityEnum)(
              legNumber == 0 ? 4 : 
              legNumber == 1 ? 6 : 5);

            ObdeTro.GlobalEntityEnum datarefOvh =
              (ObdeTro.GlobalEntityEnum)(
              legNumber == 0 ? 717 : 
              legNumber == 1 ? 718 : 719);

            string gearName =
              legNumber == 0 ? "nose" : 
              legNumber == 1 ? "right" : 
              "left";

            adapter = e;
            AirframeData ad = e.Airframe;

            new Annunciator("Gear " + gearName, gearName.ToUpper() + "\nGEAR",
                EntityLookup.Get(datarefGlobal), ControlGroup.GearNormalAndDown,
                ad.IndicatorPanels[4],
                GetPrimaryIndicatorState,
                BeldaLor.IndicatorColor.GREEN
                )
                .IfState(EntityLookup.Get(datarefNode), false);

            new Annunciator("Gear " + gearName + " aft ovh",
                gearName.ToUpper() + "\nGEAR",
                EntityLookup.Get(datarefOvh),
                ControlGroup.GearNormalAndDown,
                GetOverheadIndicatorState,
                BeldaLor.IndicatorColor.GREEN
                );

            new Annunciator("Gear " + gearName + " transit",
                gearName.ToUpper() + "\nGEAR",
                EntityLookup.Get(datarefUp),
                ControlGroup.GearNormalAndDown,
                ad.IndicatorPanels[1],
                GetTransitIndicatorState,
                BeldaLor.IndicatorColor.RED
                ).IfState(EntityLookup.Get(datarefNode), false);

            lockFault = new AlarmMessage(
                TextFormatter.Capitalize(gearName) + " gear does not lock", null,
                new PhaseFilter(new short[] { 32 }),
                TextFormatter.Capitalize(gearName) + " gear does not lock",
                "Gear lock", TextFormatter.Capitalize(gearName), new RandomKind[1]);

            IndicatorState GetOverheadIndicatorState()
            {
                // The overhead light is off (None) while GearAftOvhPct is positive and shows its
                // default state at zero or below.
                return EntityLookup.Get<double>(datarefNode, "GearAftOvhPct") > 0
                    ? IndicatorState.None : IndicatorState.Default;
            }

            CyvoTor.IndicatorState GetPrimaryIndicatorState()
            {
                // Green only when all three checks pass: pos and RatioToDownlocked at least 0.998,
                // and HydroSupply at least 0.75. For example, pos 0.999 with HydroSupply 0.7 keeps
                // the light dark.
                return
                EntityLookup.Get<double>(datarefNode, "pos") >= 0.998
                && EntityLookup.Get<double>(datarefNode, "HydroSupply") >= 0.75
                && EntityLookup.Get<double>(datarefNode, "RatioToDownlocked") >= 0.998
                    ? IndicatorState.Steady(Colour.Green) : IndicatorState.None;
            }

            CyvoTor.IndicatorState GetTransitIndicatorState()
            {
                // Red whenever pos or RatioToDownlocked is below 0.998, regardless of HydroSupply.
                // When both are at or above 0.998 this light is off.
                return
                EntityLookup.Get<double>(datarefNode, "pos") < 0.998
                || EntityLookup.Get<double>(datarefNode, "RatioToDownlocked") < 0.998
                ? IndicatorState.Steady(Colour.Red) : IndicatorState.None;
            }
        }
    }
}

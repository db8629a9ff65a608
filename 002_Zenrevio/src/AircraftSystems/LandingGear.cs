/*
 * Represents one landing gear leg, with a position from 0 (retracted) to 1 (extended). The leg
 * owns three indicator lights, an uplock and a downlock, and an optional manual extension switch.
 * Each light reads its state through a callback. The overhead light is on when the leg is not in
 * transit and its uplock is faulted. The aft light is on while in transit. The red transit light
 * is on when not in transit and the downlock is faulted.
 */
using CyvoTor;
using ObdeTro;
using System;
using System.Linq;
namespace AircraftSystems
{
    partial class LandingGear : CockpitComponent
    {
        private AircraftModel model;

        private int gearIndex;

        internal GearLock downlock;

        internal GearLock uplock;

        private double position;

        private SimValues.Value value;

        [Bindable]
        public bool IsExtended
        {
            get
            {
                // Exact equality is used, so an intermediate position such as 0.5 is neither
                // extended nor retracted.
                return this.position == 1.0;
            }
        }

        [Bindable]
        public bool IsRetracted
        {
            get
            {
                return this.position == 0.0;
            }
        }

        public LandingGear(AircraftModel aircraft, int index) : base("Gear " + index)
        {
            gearIndex = index;
            // Each entity choice maps index 1, index 0, and any other index to three fixed values,
            // in the same pattern as the side name.
            GlobalEntityEnum combinedEntity = (GlobalEntityEnum)((index == 1) ? 1521 : ((index == 0) ? 1522 : 1519));
            GlobalEntityEnum downLightEntity = (GlobalEntityEnum)((index == 1) ? 3 : ((index == 0) ? 1 : 2));
            GlobalEntityEnum transitLightEntity = (GlobalEntityEnum)((index == 1) ? 6 : ((index == 0) ? 4 : 5));
            GlobalEntityEnum aftLightEntity = (GlobalEntityEnum)((index == 1) ? 718 : ((index == 0) ? 717 : 719));
            string side = (index == 1) ? "right" : ((index == 0) ? "nose" : "left");
            model = aircraft;
            SystemSet systems = aircraft.Systems;
            // The green down light and the red transit light both also write to the shared
            // combined entity. They sit on different power sources, 4 and 1, while the aft light
            // takes no power source.
            new IndicatorLight("Gear " + side, side.ToUpper() + "\nGEAR", EntityLookup.Get(downLightEntity), AnnunciatorPanel.Gear, systems.PowerSources[4], new IndicatorLight.StateGetter(GetOverheadState), BeldaLor.IndicatorColor.GREEN).AddOutput(EntityLookup.Get(combinedEntity), false);
            new IndicatorLight("Gear " + side + " aft ovh", side.ToUpper() + "\nGEAR", EntityLookup.Get(aftLightEntity), AnnunciatorPanel.Gear, new IndicatorLight.StateGetter(GetAftState), BeldaLor.IndicatorColor.GREEN);
            new IndicatorLight("Gear " + side + " transit", side.ToUpper() + "\nGEAR", EntityLookup.Get(transitLightEntity), AnnunciatorPanel.Gear, systems.PowerSources[1], new IndicatorLight.StateGetter(GetTransitState), BeldaLor.IndicatorColor.RED).AddOutput(EntityLookup.Get(combinedEntity), false);
            uplock = new GearLock(index, true);
            downlock = new GearLock(index, false);
            GlobalEntityEnum manualEntity = (GlobalEntityEnum)((index == 1) ? 1660 : ((index == 0) ? 1659 : 1661));
            // The manual extension switch exists only when the extension failure switch is
            // enabled. No reference to it is kept, so it is reached only through its handler.
            if (FailureSwitches.Extension.Enabled)
            {
                new MultiPositionSwitch(TextUtil.Capitalize(side) + " gear manual extension", EntityLookup.Get(manualEntity), AnnunciatorPanel.Gear, new MultiPositionSwitch.ActionHandler(OnManualExtension), new string[]
                {
                    "Normal",
                    "Pulled"
                });
            }
        }

        /// <summary>
        /// Movement is reported from whether the "GEAR" state is active, not from the position
        /// value.
        /// </summary>
        [Bindable]
        public bool IsMoving => this.IsActive("GEAR");

        private bool DownIndicated => !this.IsInTransit && uplock.IsFaulted;

        [Bindable]
        private bool UnsafeIndicated => !this.IsInTransit && downlock.IsFaulted;

        public bool CheckCanRetract()
        {
            // Returns true only in these six phases. Any other flight phase returns false.
            return new FlightPhase[6]
            {
                FlightPhase.Takeoff,
                FlightPhase.Climb,
                FlightPhase.Cruise,
                FlightPhase.Descent,
                FlightPhase.Approach,
                FlightPhase.GoAround
            }.Contains(model.FlightState.Phase);
        }

        public bool IsMovingNow()
        {
            return IsMoving;
        }

        public void OnValueChanged(SimValues.Value newValue)
        {
            // Only stores the latest value. Nothing here reads it back.
            this.value = newValue;
        }

        public void Refresh()
        {
            // ClearFaults resets both the lock and the unlock failure of each lock.
            this.uplock.ClearFaults();
            this.downlock.ClearFaults();
        }

        private IndicatorState GetOverheadState()
        {
            return (!this.DownIndicated) ? IndicatorState.OFF : IndicatorState.ON;
        }

        private IndicatorState GetAftState()
        {
            return (!this.IsInTransit) ? IndicatorState.OFF : IndicatorState.ON;
        }

        private IndicatorState GetTransitState()
        {
            return (!this.UnsafeIndicated) ? IndicatorState.OFF : IndicatorState.ON;
        }

        private void OnManualExtension(int oldPosition, int newPosition)
        {
            // Looks up this leg by gearIndex. Position 0 ("Normal") passes true and position 1
            // ("Pulled") passes false, with the second argument always false.
            Systems.Gears[gearIndex].SetManualExtension(!Convert.ToBoolean(newPosition), false);
        }
    }
}

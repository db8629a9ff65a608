/*
 * Drives the gear horn. When the gear is down, each processState pass resets everything; otherwise
 * it derives active from flight phase and two radioAlt readings, applies a start delay and sets
 * sound, which gearWarningDiscrete further gates with LoadDrive. The silence switch only sets
 * cancelled, and the first two cases below and any inactive pass clear it again.
 */
using System;
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class DomainCollection : Element
    {
        private bool cancelled;
        private bool active;
        private bool sound;
        private DateTime delay;

        public DomainCollection()
        {
            delay = DateTime.MinValue;
            gearHorn = new Switch("Cavalry Charge",
                StubDesigner.DisableDisk(GlobalEntityEnum.MASTER_BRIGHTNESS_indexValue),
                Domain.Throttle_MCP, GearHornSilenced, new string[] { "ON", "OFF" });
        }

        public Switch gearHorn
        {
            get;
            private set;
        }

        public bool gearWarningDiscrete
        {
            get { return sound && PathTree.EditClient.LoadDrive(); }
        }

        public override void processState()
        {
            PathTree aircraft = PathTree.EditClient;


            if (aircraft.gearDown)
            {
                sound = active = cancelled = false;
                delay = DateTime.MinValue;
                return;
            }

            int flightPhase = aircraft.TestBookmark();
            double[] radioAlt = aircraft.Print();

            bool lowAlt = false;
            // Only the first two readings are checked, and each counts only when AllocateImage
            // accepts its index.
            for (int i = 0; i < 2; i++)
            {
                if (aircraft.AllocateImage(i) && radioAlt[i] < 20d)
                {
                    lowAlt = true;
                }
            }

            if (flightPhase >= (int)FlightPhaseEnum.LANDING)
            {
                active = true;
                cancelled = false;
            }
            else if (flightPhase >= (int)FlightPhaseEnum.APPROACH && lowAlt)
            {
                active = true;
                cancelled = false;
            }
            else if (lowAlt && aircraft.getRadioAlt <= 800d)
            {
                if (aircraft.getRadioAlt <= 200d)
                {
                    cancelled = false;
                }
                if (!cancelled)
                {
                    active = true;
                }
            }
            else
            {
                active = false;
            }


            if (!active)
            {
                cancelled = false;
            }


            // The delay is set once per activation: 20 s with the gear handle down, else 12 s in
            // autoland or manual-land mode, else none, so the horn sounds at once. Example: active
            // at time T with the handle down gives sound only after T plus 20 s.
            if (active && delay == DateTime.MinValue &&
                aircraft.landingGear.gear.gearHandleDown ) 
            {
                delay = DateTime.Now.AddSeconds(20);
            }
            else if (active && delay == DateTime.MinValue &&
                (aircraft.navigation.fms.flightModes[0] == NavModeEnum.ILS_AUTOLAND||
                 aircraft.navigation.fms.flightModes[0] == NavModeEnum.MAN_LAND))
            {
                delay = DateTime.Now.AddSeconds(12);
            }
            else if (!active) 
            {
                delay = DateTime.MinValue;
            }

          

            // MinValue here means no delay is pending.
            sound = active && !cancelled && (delay == DateTime.MinValue ||
                DateTime.Now.CompareTo(delay) > 0);
        }

        private void GearHornSilenced(int index, int state)
        {
            if (state == 1)
            {
                cancelled = true;
            }
        }
    }
}

/*
 * Builds the door lock fail and auto unlock annunciators, each tied to its press-to-test switch.
 * It also builds the three-position flight deck door switch and, only when the failure flag is
 * enabled, an actuator driven by that switch's locked state. None of these objects are kept in
 * fields.
 */
using ZenreVio;
using ObdeTro;

namespace AircraftSystems
{
    class DoorAlerts
    {
        public DoorAlerts()
        {
            Annunciator c4 = new Annunciator("Door lock fail", "LOCK FAIL", EntityLookup.Get(GlobalEntityEnum.I_DOOR_LOCK_FAIL), ControlGroup.Overhead, null);
            c4.SetTestSwitch(EntityLookup.Get(GlobalEntityEnum.S_DOOR_LOCK_FAIL_PTT), false);

            c4 = new Annunciator("Door auto unlock", "AUTO UNLOCK", EntityLookup.Get(GlobalEntityEnum.I_DOOR_AUTO_UNLOCK), ControlGroup.Overhead, null);
            c4.SetTestSwitch(EntityLookup.Get(GlobalEntityEnum.S_DOOR_AUTO_UNLOCK_PTT), false);

            IRecordSource ps = new MultiPositionSwitch("Flt Deck door", EntityLookup.Get(GlobalEntityEnum.S_FLIGHT_DEK_DOOR), ControlGroup.Overhead,
                   new string[] { "AUTO", "UNLKD", "DENY" });

            if (FailureFlags.Instance.FlightDeckDoorLockEnabled)
            {
                // The lambda captures ps, so the actuator reads IsLocked from the switch each time
                // its condition is checked, not once here.
                new Actuator("Flightdeck door lock", ControlGroup.Overhead, EntityLookup.Get(GlobalEntityEnum.B_FLIGHTDECK_DOOR_LOCK), new Actuator.ActuatorCondition(() => ps.IsLocked()));
            }
        }
    }
}

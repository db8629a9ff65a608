/*
 * Holds, for one gear leg and one lock kind, two alarm messages, one for failing to lock and one
 * for failing to unlock. Both messages are named from the leg and from whether this monitor covers
 * the uplock or the downlock.
 */
using ObdeTro;
using CyvoTor;

namespace AircraftSystems
{
    class GearLockMonitor
    {
        bool isUplock;

        internal bool IsLocked { get; private set; }

        internal GearLockMonitor(int legNumber, bool uplockValue)
        {
            isUplock = uplockValue;

            // Leg 0 is nose and leg 1 is right; any other number, negatives included, falls
            // through to left.
            string legName =
              legNumber == 0 ? "nose" :
              legNumber == 1 ? "right" :
              "left";

            // Both strings use the same capitalized leg name, and warningName only adds the "Gear:
            // " prefix. For example, leg 1 with uplockValue true gives Capitalize("right") + "
            // Uplock".
            string name = TextFormatter.Capitalize(legName) + (uplockValue ? " Uplock" : " Downlock");
            string warningName = "Gear: " + TextFormatter.Capitalize(legName) + (uplockValue ? " Uplock" : " Downlock");

            warningUp_ = new AlarmMessage(
                name + " fails to lock", null,
                new PhaseFilter(new short[] { 32, 30 }),
                name + " does not lock",
                warningName, "Fails to lock", new RandomKind[1]);

            warningDown_ = new AlarmMessage(
               name + " fails to unlock", null,
               new PhaseFilter(new short[] { 32, 30 }),
               name + " does not unlock",
               warningName, "Fails to unlock", new RandomKind[1]);
        }

        readonly AlarmMessage warningUp_;

        readonly AlarmMessage warningDown_;
    }
}

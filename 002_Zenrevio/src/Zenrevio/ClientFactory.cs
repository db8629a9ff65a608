/*
 * Polls six control inputs on each processState call and passes them on. Elevator and aileron are
 * sent together only when either differs from the last value seen. Each brake value is scaled to a
 * rounded integer and passed to the parent PathTree unless the autobrake axis is disabled. Rudder
 * and tiller values go to PathTree.EditClient. The previous elevator and aileron readings are the
 * only state kept between calls, and the two properties expose the current rudder reading and
 * whether either brake is pressed.
 */
using System;
using CyvoTor;
using BeldaLor;
namespace ZenreVio
{
    internal sealed class ClientFactory : Element
    {
        private PathTree aircraft;

        private OptionsEventArgs elevator;

        private OptionsEventArgs aileron;

        private OptionsEventArgs rudder;

        private OptionsEventArgs tiller;

        private OptionsEventArgs brakeLeft;

        private OptionsEventArgs brakeRight;

        /// <summary>
        /// Last forwarded elevator and aileron values. They stay null until a selected reading
        /// arrives, so the first such reading always counts as a change.
        /// </summary>
        private double? prevElevator;
        private double? prevAileron;
        /// <summary>
        /// Current rudder reading, or null when the rudder is null or reports no selection.
        /// </summary>
        public double? rudderPosition
        {
            get
            {
                if (rudder != null && rudder.FindSelection)
                {
                    return rudder.AddMenu;
                }
                return null;
            }
        }
        /// <summary>
        /// True when at least one brake exists and reads above zero. A null brake, or a reading of
        /// 0.0 or below, counts as no input.
        /// </summary>
        public bool haveBrakeInput
        {
            get
            {
                if ((!(brakeLeft != null) || !(brakeLeft.AddMenu > 0.0)) && (!(brakeRight != null) || !(brakeRight.AddMenu > 0.0)))
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// The four flight-control axes get two entity ids each and disableDirect true. The two
        /// brakes get four ids each and disableDirect false. Aileron, rudder and tiller share their
        /// second and third template arguments, and the brakes share theirs.
        /// </summary>
        public ClientFactory(PathTree parent)
        {
            aircraft = parent;
            elevator = new OptionsEventArgs(NetworkConverter.AttachTemplate(49359), NetworkConverter.AttachTemplate(49376), NetworkConverter.AttachTemplate(49393), (ObdeTro.GlobalEntityEnum)1065, (ObdeTro.GlobalEntityEnum)1066, null, null, disableDirect: true);
            aileron = new OptionsEventArgs(NetworkConverter.AttachTemplate(49406), NetworkConverter.AttachTemplate(49421), NetworkConverter.AttachTemplate(49438), (ObdeTro.GlobalEntityEnum)1067, (ObdeTro.GlobalEntityEnum)1068, null, null, disableDirect: true);
            rudder = new OptionsEventArgs(NetworkConverter.AttachTemplate(49457), NetworkConverter.AttachTemplate(49421), NetworkConverter.AttachTemplate(49438), (ObdeTro.GlobalEntityEnum)1069, (ObdeTro.GlobalEntityEnum)1070, null, null, disableDirect: true);
            tiller = new OptionsEventArgs(NetworkConverter.AttachTemplate(49470), NetworkConverter.AttachTemplate(49421), NetworkConverter.AttachTemplate(49438), (ObdeTro.GlobalEntityEnum)1071, (ObdeTro.GlobalEntityEnum)1072, null, null, disableDirect: true);
            brakeLeft = new OptionsEventArgs(NetworkConverter.AttachTemplate(49483), NetworkConverter.AttachTemplate(49510), NetworkConverter.AttachTemplate(49525), (ObdeTro.GlobalEntityEnum)1082, (ObdeTro.GlobalEntityEnum)1083, (ObdeTro.GlobalEntityEnum)1086, (ObdeTro.GlobalEntityEnum)1087, disableDirect: false);
            brakeRight = new OptionsEventArgs(NetworkConverter.AttachTemplate(49540), NetworkConverter.AttachTemplate(49510), NetworkConverter.AttachTemplate(49525), (ObdeTro.GlobalEntityEnum)1084, (ObdeTro.GlobalEntityEnum)1085, (ObdeTro.GlobalEntityEnum)1088, (ObdeTro.GlobalEntityEnum)1089, disableDirect: false);
        }
        public override void processState()
        {
            bool flag = false;
            if (elevator == null)
            {
                return;
            }
            if (elevator.FindSelection)
            {
                double addMenu = elevator.AddMenu;
                // A differing reading sets flag and is stored. For example, 0.25 after a stored
                // 0.25 leaves flag false, while 0.3 sets flag and stores 0.3.
                if (!prevElevator.HasValue || prevElevator.Value != addMenu)
                {
                    flag = true;
                    prevElevator = addMenu;
                }
            }
            if (aileron.FindSelection)
            {
                double addMenu2 = aileron.AddMenu;
                if (!prevAileron.HasValue || prevAileron.Value != addMenu2)
                {
                    flag = true;
                    prevAileron = addMenu2;
                }
            }
            if (brakeLeft.FindSelection)
            {
                double num = brakeLeft.AddMenu;
                if (!PathTree.EditClient.landingGear.autobrake.disableAxis)
                {
                    // Group 0 takes the left brake. For example, 0.374 becomes 37.4 and rounds to
                    // 37. Math.Round rounds halves to even, so 0.125 becomes 12.5 and then 12.
                    aircraft.IncreaseGroup((int)Math.Round(num * 100.0), 0);
                }
            }
            if (brakeRight.FindSelection)
            {
                double num2 = brakeRight.AddMenu;
                if (!PathTree.EditClient.landingGear.autobrake.disableAxis)
                {
                    // Group 1 takes the right brake, scaled and rounded the same way as the left.
                    aircraft.IncreaseGroup((int)Math.Round(num2 * 100.0), 1);
                }
            }
            if (flag)
            {
                // Both stored values are sent even if only one changed. A value that has never
                // been read is passed as null.
                ActivatorList.QuoteImage.BuildSelection(prevElevator, prevAileron);
            }
            if (rudder.FindSelection)
            {
                double addMenu3 = rudder.AddMenu;
                // Without a tiller selection the rudder reading is used as the tiller value.
                // UnregisterPackage therefore gets the tiller reading when present and the rudder
                // reading otherwise.
                double addMenu4 = (tiller.FindSelection ? tiller.AddMenu : addMenu3);
                PathTree.EditClient.UnregisterPackage(addMenu4);
                PathTree.EditClient.ReplaceSolution(addMenu3);
            }
        }
    }
}

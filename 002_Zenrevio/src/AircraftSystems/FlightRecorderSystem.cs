/*
 * Sets up the flight recorder's overhead controls. The constructor keeps the adapter, takes the
 * airframe's first listed system and passes it to LockLine, then creates an OFF annunciator on
 * indicator panel 3 whose state comes from LeftLine, and a Normal/Test push switch kept in
 * testSwitch.
 */
using ObdeTro;

namespace AircraftSystems
{
    partial class FlightRecorderSystem : AircraftSystem
    {
        bool testNowIsSet;
        AircraftSystem flightRecorder;
        AircraftAdapter ecam;
        IRecordSource testSwitch;

        public FlightRecorderSystem(AircraftAdapter e) : base("FlightRecorder")
        {
            ecam = e;
            // flightRecorder is assigned before LockLine so that LockLine receives this system
            // rather than null.
            flightRecorder = e.Airframe.Systems[0];
            LockLine(flightRecorder);

            new Annunciator("Flight recorder off", "OFF",
                EntityLookup.Get(GlobalEntityEnum.I_OH_FLIGHT_REC),
                ControlGroup.AcPower, e.Airframe.IndicatorPanels[3],
                new Annunciator.IndicatorStateSource(LeftLine),
                (AtcStateSnapshot)WarningGroups.ToGroup(ZenreVio.warningGroupEnum.OVERHEAD)
                );

            testSwitch = new PushSwitch("Flight recorder",
                EntityLookup.Get(GlobalEntityEnum.S_OH_FLIGHT_REC),
                ControlGroup.AcPower,
                new string[] { "Normal", "Test" });
        }
    }
}

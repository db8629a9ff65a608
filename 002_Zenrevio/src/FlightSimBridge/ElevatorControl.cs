/*
 * Gives Elevator its trimLimits indicator, built from the captain and first officer elevator
 * entities, so the inherited TrimPosition has a source.
 */
namespace FlightSimBridge
{
    internal class ElevatorControl : Elevator
    {
        public ElevatorControl(AircraftModel e) : base(e)
        {
            trimLimits = new Indicator("Elevator", "Max down", "Max up",
                ObdeTro.GlobalEntityEnum.A_FC_ELEVATOR_CAPT, ObdeTro.GlobalEntityEnum.A_FC_ELEVATOR_FO, null, null, true);
        }
    }
}

/*
 * Drive contract with a reset and an integer speed setter.
 */
namespace AircraftSystems {
    public interface IDriveController {
        void Reset();
        void SetSpeed(int speed);
    }
}

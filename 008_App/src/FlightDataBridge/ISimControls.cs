/*
 * Simulator controls that combine float slots and flight control with a setter for two flags.
 */
namespace FlightDataBridge {
    public interface ISimControls : IFloatRegister, IFlightControl {
        void SetFlags(bool first, bool second);
    }
}

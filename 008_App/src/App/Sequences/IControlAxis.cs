/*
 * Public axis contract that joins a float register and a drive axis and adds a setter for enabled
 * and active state.
 */
namespace App.Sequences
{
    public interface IControlAxis : FlightDataBridge.IFloatRegister, IDriveAxis
    {
        void SetState(bool enabled, bool active);
    }
}

/*
 * Output contract for an axis value sent between two hardware addresses, for LED states and for
 * calibration.
 */
namespace FlightSimInterop
{
    using CyvoTor;

    internal interface IHardwareOutput
    {
        void SetAxisValue(HardwareAddress source, HardwareAddress target, double value);
        void Calibrate();
        void SetLedState(HardwareAddress address, int state);
    }
}

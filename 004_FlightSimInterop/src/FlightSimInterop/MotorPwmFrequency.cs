#pragma warning disable CS1591

namespace FlightSimInterop
{
    /// <summary>
    /// Backed by byte, so the 20 Hz setting is 0 and the 5 Hz setting is 1.
    /// </summary>
    internal enum MotorPwmFrequency : byte
    {
        // Summary:
        //     Frequency of 20Hz.
        MOTOR_PWM_FREQUENCY_20,
        // Summary:
        //     Frequency of 5Hz.
        MOTOR_PWM_FREQUENCY_5
    }
}

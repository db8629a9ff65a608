/*
 * Byte-backed enum in which 0 selects the 20 member and 1 the 5 member.
 */
namespace FlightSimBridge
{
    internal enum MotorPwmFrequency : byte
    {
        MOTOR_PWM_FREQUENCY_20 = 0,
        MOTOR_PWM_FREQUENCY_5 = 1,
    }
}

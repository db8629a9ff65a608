/*
 * Byte-backed, so each value takes one byte: MOTOR_PWM_FREQUENCY_20 is 0 and MOTOR_PWM_FREQUENCY_5
 * is 1.
 */
namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169

    internal enum MotorPwmFrequency : byte
    {
        MOTOR_PWM_FREQUENCY_20,
        MOTOR_PWM_FREQUENCY_5
    }
#pragma warning restore 169

#pragma warning restore 649
}

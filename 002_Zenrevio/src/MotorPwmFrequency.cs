/*
 * Byte-sized PWM frequency choice: the _20 member is 0 and _5 is 1.
 */
using System.Management;

internal enum MotorPwmFrequency : byte
{
    MOTOR_PWM_FREQUENCY_20,
    MOTOR_PWM_FREQUENCY_5
}

/*
 * Byte-sized enum whose members are implicitly 0 and 1, not the frequencies in their names.
 */
namespace AircraftSystems
{
    internal enum MotorPwmFrequency : byte
    {
        MOTOR_PWM_FREQUENCY_20,
        MOTOR_PWM_FREQUENCY_5
    }
}

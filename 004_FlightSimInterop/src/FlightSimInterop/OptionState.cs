/*
 * Three option states, numbered 0 to 2.
 */
namespace FlightSimInterop
{
    internal enum OptionState
    {
        FirstValue = 0,
        SecondValue = 1,
        ThirdValue = 2,
    }
}

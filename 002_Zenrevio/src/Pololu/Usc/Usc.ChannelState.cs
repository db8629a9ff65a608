/*
 * Four channel modes, numbered Servo = 0 through Input = 3.
 */
namespace Pololu.Usc
{
    internal enum ChannelMode
    {
        Servo,
        ServoMultiplied,
        Output,
        Input,
    }
}

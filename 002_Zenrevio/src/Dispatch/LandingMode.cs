/*
 * Three landing modes: ANY (zero default), FULL_STOP and TOUCHDOWN.
 */
namespace Dispatch
{
    internal enum LandingMode
    {
        ANY,
        FULL_STOP,
        TOUCHDOWN
    }
}

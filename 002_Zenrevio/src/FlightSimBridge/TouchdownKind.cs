/*
 * Three touchdown kinds: ANY (0, the default), FULL_STOP and TOUCHDOWN.
 */
namespace FlightSimBridge
{

    enum TouchdownKind
    {
        ANY,

        FULL_STOP,

        TOUCHDOWN
    };
}

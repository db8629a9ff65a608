/*
 * Selects one of three channels: Primary is 0 and the default value, followed by Secondary and
 * Tertiary.
 */
namespace FlightSimBridge
{

    enum ChannelSelection
    {

        Primary,

        Secondary,
        
        Tertiary
    };
}

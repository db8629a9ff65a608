/*
 * Selects one of three channels, numbered 0 through 2 in order.
 */
namespace AircraftSystems {
    public enum ChannelSelection : int {
        Primary = 0,
        Secondary = 1,
        Tertiary = 2,
    }
}

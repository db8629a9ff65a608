/*
 * Panel operating modes; NORMAL is 0 and the default value.
 */
namespace AircraftSystems
{
    public enum PanelMode
    {
        NORMAL,
        SETUP,
        LIGHTTEST
    }
}

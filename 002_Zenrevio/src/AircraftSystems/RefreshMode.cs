/*
 * Refresh timing choices, with NEVER as the zero default and five values in all.
 */
namespace AircraftSystems
{
    public enum RefreshMode
    {
        NEVER ,
        ONCE ,
        VISUAL_FRAME ,
        ON_SET ,
        SECOND ,
    }
}

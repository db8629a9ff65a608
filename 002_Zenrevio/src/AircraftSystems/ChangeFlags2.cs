/*
 * Flag set in which DEFAULT is 0, CHANGED is 1 and TAGGED is 2, so CHANGED | TAGGED combines to 3.
 */
namespace AircraftSystems
{
    using System;

    [Flags]
    public enum ChangeFlags2
    {
        DEFAULT,
        CHANGED,
        TAGGED
    }
}

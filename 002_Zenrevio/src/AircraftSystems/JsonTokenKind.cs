/*
 * Four kinds numbered 0 to 3; None is zero and so the default value.
 */
namespace AircraftSystems
{
    using System;

    internal enum JsonTokenKind
    {
        None,
        Object,
        Array,
        Constructor
    }
}

/*
 * Declares an internal event-handler delegate that takes the sender object and plain EventArgs.
 */
using System;

namespace AircraftSystems
{
    internal delegate void ChangeHandler(object sender, EventArgs e);
}

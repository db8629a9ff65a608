/*
 * Event handler delegate with the standard sender and EventArgs pair.
 */
namespace AircraftSystems
{
    using System;

    internal delegate void NotifyHandler2(object sender, EventArgs e);
}

/*
 * Declares a change-notification delegate with the same parameters as ChangeHandler, though
 * neither delegate type can be assigned to the other directly.
 */
using System;

namespace AircraftSystems
{
    internal delegate void StateChangedHandler(System.Object sender, System.EventArgs e);
}

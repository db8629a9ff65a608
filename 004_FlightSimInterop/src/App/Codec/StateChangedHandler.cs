/*
 * Event delegate types that take a sender plus event arguments, and a setter that assigns a value
 * under a key on an object.
 */
using System;
namespace App.Codec
{
    delegate void StateChangedHandler(
        object sender,
        EventArgs e
    );
    delegate void StatusChangedHandler(
        object sender,
        StatusEventArgs e
    );
    delegate void UpdatedHandler(
        object sender,
        EventArgs e
    );
    delegate void PacketReceivedHandler(
        object sender,
        PacketEventArgs e
    );
    delegate void PropertySetter(
        object o,
        string key,
        object value
    );
}

/*
 * Event callback taking the sender and a SimEventArgs payload.
 */
using CyvoTor;

namespace Aircraft_Systems
{
    internal delegate void SimEventHandler(object sender, SimEventArgs e);
}

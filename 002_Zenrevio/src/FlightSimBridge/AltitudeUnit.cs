/*
 * Two units, meters and feet, in which an altitude can be given.
 */
using System.Windows.Forms;

namespace FlightSimBridge
{
    internal enum AltitudeUnit
    {
        METERS,
        FEET
    }
}

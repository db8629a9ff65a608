/*
 * Holds one static SimConnect connection object, null until some code assigns it.
 */
using Microsoft.FlightSimulator.SimConnect;

namespace ZenreVio
{
    sealed class DeploymentList
    {
        internal static SimConnect parentVersion;
    }
}

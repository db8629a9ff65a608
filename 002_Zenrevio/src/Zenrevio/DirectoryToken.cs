/*
 * Holds one static SIMCONNECT_RECV_VERSION from the Prepar3D SimConnect library.
 */
using LockheedMartin.Prepar3D.SimConnect;

namespace ZenreVio
{
    sealed class DirectoryToken
    {
        internal static SIMCONNECT_RECV_VERSION parentVersion;
    }
}

/*
 * Contract pairing a data read with a record of timestamped text.
 */
using System;

namespace AircraftSystems
{
    internal interface IDataSnapshotSource
    {
        CyvoTor.TheData GetData();

        void Record(DateTime timestamp, string text);
    }
}

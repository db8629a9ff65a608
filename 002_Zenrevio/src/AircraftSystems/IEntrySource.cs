/*
 * Single-method contract yielding a sequence of SourceEntry items.
 */
using System.Collections.Generic;

namespace AircraftSystems
{
    internal interface IEntrySource
    {
        IEnumerable<SourceEntry> GetEntries();
    }
}

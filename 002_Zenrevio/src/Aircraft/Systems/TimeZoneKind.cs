/*
 * Unspecified is zero; Utc, then local zones west and east of UTC, follow.
 */
using CyvoTor;
using System.Collections.Concurrent;

namespace Aircraft_Systems
{
    internal enum TimeZoneKind
    {
        Unspecified,
        Utc,
        LocalWestOfUtc,
        LocalEastOfUtc
    }
}

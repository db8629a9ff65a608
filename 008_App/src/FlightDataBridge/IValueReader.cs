/*
 * Declares a reader that combines formatter and sink roles with name lookup by key, plus a
 * contravariant source of equality comparers.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Numerics;

namespace FlightDataBridge
{
    internal interface IValueReader : IValueFormatter, IValueSink
    {
        string ResolveName(LookupKey key);
    }

    internal interface IComparerSource<in T>
    {
        IEqualityComparer<T> Comparer { get; }
    }
}

/*
 * Exposes its items as an untyped System.Array of any element type.
 */
using System;

namespace DictionaryViews
{
    internal interface ISnapshotSource
    {
        System.Array Items { get; }
    }
}

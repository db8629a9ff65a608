/*
 * Flags enum with Ignore as zero and Merge as one.
 */
using System;

namespace App.Views
{
    [Flags]
    internal enum MergeMode
    {
        Ignore,
        Merge
    }
}

/*
 * Two value-handling enums plus a source that exposes a comparer.
 */
using System;
using System.Collections.Generic;
namespace App.Codec
{
    public enum NullValueHandling
    {
        Include,
        Ignore
    }
    [Flags]
    public enum DefaultValueHandling
    {
        Include,
        Ignore,
        Populate,
        /// <summary>
        /// IgnoreAndPopulate is 3, which is Ignore | Populate; Include is zero.
        /// </summary>
        IgnoreAndPopulate
    }
    interface IComparerSource<in T>
    {
        IComparer<T> Comparer { get; }
    }
}

/*
 * Exposes an untyped Array as a buffer for callers to read.
 */
using System;

namespace App.Codec
{
    internal interface IBufferSource
    {
        Array Buffer { get; }
    }
}

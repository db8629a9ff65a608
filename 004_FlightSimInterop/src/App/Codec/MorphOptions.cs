/*
 * Single-bit options from 0x01 to 0x40; All is 127, which is every bit combined.
 */
using System;
namespace App.Codec
{
    [Flags]
    enum MorphOptions
    {
        None = 0x00,
        MorphAttributes = 0x01,
        MorphElements = 0x02,
        MorphFacets = 0x04,
        MorphPullback = 0x08,
        MorphNameSpaces = 0x10,
        MorphAll = 0x20,
        DefaultOptions = 0x40,
        All = 127
    }
}

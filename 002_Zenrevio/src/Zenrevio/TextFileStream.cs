/*
 * Casts an object to ConfigTabEnum. A mismatched type throws InvalidCastException.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class TextFileStream
    {

        internal static ConfigTabEnum DisableDisk(Object parentVersion)
        {
            return (ConfigTabEnum)parentVersion;
        }
    }
}

/*
 * Declares a contract for printing into a StringBuilder through a printer callback, and an Update
 * delegate that yields a value from an old value and a new one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text;

namespace ImTools
{
    internal interface IPrintable
    {
        StringBuilder Print(StringBuilder s, Func<StringBuilder, object, StringBuilder> printer);
    }

    internal delegate V Update<V>(V oldValue, V newValue);
}

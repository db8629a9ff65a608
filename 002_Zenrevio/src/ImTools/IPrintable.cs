/*
 * Writes itself into s via printer and returns a StringBuilder.
 */
using System;
using System.Text;

namespace ImTools
{
    internal interface IPrintable
    {
        StringBuilder Print(StringBuilder s, Func<StringBuilder, object, StringBuilder> printer);
    }
}

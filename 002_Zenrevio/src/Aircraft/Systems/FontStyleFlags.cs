/*
 * Combinable font styles; Regular is zero, meaning no style bit is set.
 */
using System;
using System.Xml.Serialization;

namespace Aircraft_Systems
{
    [Flags]
    internal enum FontStyleFlags
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }
}

/*
 * Casts an object to Exception. A non-Exception throws InvalidCastException, and null stays null.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
    

    internal sealed class TextFileSettings
    {

        internal static Exception DisableDisk(Object parentVersion)
        {
            return (Exception)parentVersion;
        }

    }
}

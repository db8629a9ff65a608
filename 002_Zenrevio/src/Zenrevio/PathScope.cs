/*
 * Casts an object to BookmarkDesigner with a direct cast. An object of another type therefore
 * throws InvalidCastException here instead of surfacing later as a null.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using Microsoft.Win32;
using ValvaFen;
using ObdeTro;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;
using CyvoTor;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    internal sealed class PathScope
    {

        internal static BookmarkDesigner DisableDisk(Object parentVersion)
        {
            return (BookmarkDesigner)parentVersion;
        }
    }
}

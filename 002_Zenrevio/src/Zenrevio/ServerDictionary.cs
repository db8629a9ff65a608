/*
 * Allocates an Element array of the given length, with each slot at the type's default. A negative
 * length throws OverflowException.
 */
using System;
using Phidgets;
using GalveVio;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;
using System.Windows.Forms;
using CyvoTor;

namespace ZenreVio
{
	 internal sealed class ServerDictionary
     {

        internal static Element[] DisableDisk(Int32 parentVersion)
        {
            return (new Element[parentVersion]);
        }
    }
}

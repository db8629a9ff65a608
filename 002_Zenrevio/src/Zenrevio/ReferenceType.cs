/*
 * Allocates an OptionsDictionary array of the requested length. Every slot starts at the type's
 * default, and a negative length throws OverflowException.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using Phidgets;
using BeldaLor;
using ValvaFen;
using ObdeTro;
using System.Reflection.Emit;


namespace ZenreVio
{
    internal sealed class ReferenceType
    {

        internal static OptionsDictionary[] DisableDisk(Int32 parentVersion)
        {
            return new OptionsDictionary[parentVersion];
        }
    }
}

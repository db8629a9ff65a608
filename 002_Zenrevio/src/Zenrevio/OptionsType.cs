/*
 * Allocates an XmlFileHelper array of the given length, with each slot holding the type's default
 * value. Zero gives an empty array, and a negative count throws OverflowException.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ValvaFen;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class OptionsType
    {

        internal static XmlFileHelper[] DisableDisk(Int32 parentVersion)
        {
            return new XmlFileHelper[parentVersion];
        }
    }
}

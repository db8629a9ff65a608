/*
 * Casts an object to an FSUIPC Offset<UInt16>. An Offset of a different element type, or any other
 * object, throws InvalidCastException.
 */
using System;
using FSUIPC;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Timer = System.Windows.Forms.Timer;
using GalveVio;
using System.Windows.Forms;
using System.Windows;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class QueueService
    {
        internal static Offset<UInt16> DisableDisk(Object parentVersion)
        {
            return (Offset<UInt16>)parentVersion;
        }
    }
}

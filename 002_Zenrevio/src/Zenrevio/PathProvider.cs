/*
 * Allocates an FSUIPC Offset<Byte> array of the given length. Because Offset is a class, every
 * slot starts null and must be filled before use, and a negative length throws OverflowException.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using FSUIPC;
using Newtonsoft.Json.Linq;
using ValvaFen;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Net.Http;

namespace ZenreVio
{
    internal sealed class PathProvider
    {

        internal static Offset<Byte>[] DisableDisk(Int32 parentVersion)
        {
            return new Offset<Byte>[parentVersion];
        }
    }
}

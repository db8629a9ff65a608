/*
 * Returns the runtime type handle of IRemoteControl. Type.GetTypeFromHandle on it gives back the
 * same Type as typeof(IRemoteControl), and the handle does not change between calls.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Phidgets;
using ObdeTro;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;
using System.Threading;
using System.Net.Http;
using GalveVio;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace ZenreVio
{
    internal sealed class TextFileScope
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(IRemoteControl).TypeHandle;
        }
    }
}

/*
 * Resets the caller's TaskAwaiter<HttpResponseMessage>, passed by ref, to its default value. The
 * awaiter then wraps no task, so reading IsCompleted or GetResult from it is no longer meaningful.
 */
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ValvaFen;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.ServiceModel;
using System.IO.Ports;
using System.ServiceModel.Channels;
using System.Net.Http;
using BeldaLor;
using System.Runtime.CompilerServices;
using GalveVio;

namespace ZenreVio
{
    internal sealed class TreeNodeInvoker
    {

        internal static void DisableDisk(ref TaskAwaiter<HttpResponseMessage> parentVersion)
        {
            parentVersion = default(TaskAwaiter<HttpResponseMessage>);
        }
    }
}

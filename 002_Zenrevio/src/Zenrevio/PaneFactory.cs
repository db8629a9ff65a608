/*
 * Clears a nullable float held by the caller. Passing it by ref makes the assignment land in the
 * caller's variable, which afterwards is null (HasValue false) rather than 0f.
 */
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using log4net;
using GalveVio;
using BeldaLor;
using Newtonsoft.Json.Linq;
using System.Threading;
using System.ServiceModel.Channels;
using System.Net.Http;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Windows.Forms;
using log4net.Appender;
using CyvoTor;
using ValvaFen;

namespace ZenreVio
{
    internal sealed class PaneFactory
    {
        
        internal static void DisableDisk(ref float? parentVersion)
        {
            parentVersion = default(float?);
        }
    }
}

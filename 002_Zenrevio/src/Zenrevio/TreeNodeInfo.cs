/*
 * Resets the caller's TermData variable, passed by ref, to default(TermData), whatever it held
 * before.
 */
using ObdeTro;
using System.Threading;
using System.ServiceModel;
using Timer = System.Windows.Forms.Timer;
using System.Net.Http;
using GalveVio;

namespace ZenreVio
{
    internal sealed class TreeNodeInfo
    {
        
        internal static void DisableDisk(ref TermData parentVersion)
        {
            parentVersion = default(TermData);
        }
    }
}

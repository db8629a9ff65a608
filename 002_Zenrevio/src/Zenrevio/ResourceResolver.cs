/*
 * Resets the caller's List<NodeManager> enumerator, passed by ref, to default. This detaches it
 * from any list, so it has no current element.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Newtonsoft.Json.Linq;
using GalveVio;
using ValvaFen;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class ResourceResolver
    {
        
        internal static void DisableDisk(ref List<NodeManager>.Enumerator parentVersion)
        {
            parentVersion = default(List<NodeManager>.Enumerator);
        }
    }
}

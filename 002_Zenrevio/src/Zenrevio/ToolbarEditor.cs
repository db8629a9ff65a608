/*
 * Resets the caller's TaskAwaiter<ActionAttribute>, passed by ref, to default, leaving it tied to
 * no task.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using BeldaLor;
using ValvaFen;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    internal sealed class ToolbarEditor
    {

        internal static void DisableDisk(ref TaskAwaiter<ActionAttribute> parentVersion)
        {
            parentVersion = default(TaskAwaiter<ActionAttribute>);
        }
    }
}

using System.Collections.Generic;
using System.Windows.Forms;
using FSUIPC;
using FSUIPC.Utilities;
using ValvaFen;
using ObdeTro;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;
using IProcess = ObdeTro.IProcess;
using AircraftSimulator = BeldaLor.ProSimData;
using IPanels = BeldaLor.IPanels;
using CyvoTor;
using Task = System.Threading.Tasks.Task;
using ObdeTro.Common;

namespace ZenreVio
{
    /// <summary>
    /// Static holder for a single reset helper.
    /// </summary>
    internal sealed class PaneAttribute
    {

        /// <summary>
        /// Resets the caller's variable through ref; the default enumerator is not tied to any
        /// list, so iterating with it afterwards is not meaningful.
        /// </summary>
        internal static void DisableDisk(ref List<JoystickAxis>.Enumerator parentVersion)
        {
            parentVersion = default(List<JoystickAxis>.Enumerator);
        }
    }
}

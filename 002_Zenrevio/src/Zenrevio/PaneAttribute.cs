/*
 * Resets a caller's List<JoystickAxis> enumerator, passed by ref, to its default value. The reset
 * enumerator refers to no list and has no current element, so it must not be advanced again.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using FSUIPC;
using ValvaFen;
using ObdeTro;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;
using IPanels = BeldaLor.IPanels;
using CyvoTor;
using Task = System.Threading.Tasks.Task;

namespace ZenreVio
{
    internal sealed class PaneAttribute
    {

        internal static void DisableDisk(ref List<JoystickAxis>.Enumerator parentVersion)
        {
            parentVersion = default(List<JoystickAxis>.Enumerator);
        }
    }
}

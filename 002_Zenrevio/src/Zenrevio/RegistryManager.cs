/*
 * Resets the caller's TaskAwaiter, passed by ref, to default, so it no longer wraps any task.
 */
using log4net;
using ValvaFen;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    internal sealed class RegistryManager
    {
        
        internal static void DisableDisk(ref TaskAwaiter parentVersion)
        {
            parentVersion = default(TaskAwaiter);
        }
    }
}

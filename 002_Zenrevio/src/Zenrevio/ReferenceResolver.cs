/*
 * Resets the caller's List<Int32> enumerator, passed by ref, to its default value. After this the
 * enumerator refers to no list and has no current element, so it must not be advanced again.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Runtime.CompilerServices;
using FSUIPC;
using BeldaLor;
using Microsoft.Win32;
using Timer = System.Windows.Forms.Timer;
using System.Threading;
using System.Security.AccessControl;

namespace ZenreVio
{
    internal sealed class ReferenceResolver
    {
        
        internal static void DisableDisk(ref List<Int32>.Enumerator parentVersion)
        {
            parentVersion = default(List<Int32>.Enumerator);
        }
    }
}

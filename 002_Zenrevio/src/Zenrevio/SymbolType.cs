/*
 * Returns a HardwareAddress array's length as a UIntPtr, so four entries give 4. A null array
 * throws NullReferenceException.
 */
using System;
using FSUIPC;
using ObdeTro;
using BeldaLor;
using CyvoTor;
using Timer = System.Windows.Forms.Timer;
using System.Threading;

namespace ZenreVio
{
    internal sealed class SymbolType
    {
        
        internal static UIntPtr DisableDisk(HardwareAddress[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}

/*
 * Reports a UInt16 array's length as a UIntPtr, so five elements give 5. The length always fits,
 * and a null array throws NullReferenceException.
 */
using System;
using System.Linq.Expressions;
using GalveVio;
using ValvaFen;
using BeldaLor;
using Timer = System.Windows.Forms.Timer;
using ObdeTro;
using System.Threading;

namespace ZenreVio
{
    internal sealed class OutlineDictionary
    {

        internal static UIntPtr DisableDisk(UInt16[] parentVersion)
        {
            return (UIntPtr)(ulong)(parentVersion.Length);
        }
    }
}

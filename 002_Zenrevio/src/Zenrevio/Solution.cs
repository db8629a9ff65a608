/*
 * Returns the runtime type handle of the constructed type List<ReleasesData>, which is distinct
 * from the handle of any other List<T>.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Timer = System.Windows.Forms.Timer;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class Solution
    {

        internal static RuntimeTypeHandle DisableDisk()
        {
            return typeof(List<ReleasesData>).TypeHandle;
        }
    }
}

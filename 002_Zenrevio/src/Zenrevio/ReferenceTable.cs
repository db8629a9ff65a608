/*
 * Joins three objects into one string with String.Concat, calling ToString on each. Null arguments
 * add nothing, so (1, null, "x") gives "1x".
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Phidgets;
using ValvaFen;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class ReferenceTable
    {

        internal static String DisableDisk(object parentVersion, object propStoreLength, object keywordsMap)
        {
            return String.Concat(parentVersion, propStoreLength, keywordsMap);
        }
    }
}

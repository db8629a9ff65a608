/*
 * Views an object as a FunctionList, giving null when the object is null or of another type.
 */
using System;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    internal sealed class PageQueue
    {

        internal static FunctionList DisableDisk(Object parentVersion)
        {
            return (parentVersion as FunctionList);
        }
    }
}

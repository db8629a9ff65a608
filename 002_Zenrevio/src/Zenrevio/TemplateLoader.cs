/*
 * Returns the number of chars in a Char array as a UIntPtr. It counts UTF-16 code units, so a
 * surrogate pair counts as 2, and a null array throws NullReferenceException.
 */
using System;
using System.Windows.Forms;
using ObdeTro;
using System.Net.Http;
using Timer = System.Windows.Forms.Timer;
using System.Runtime.CompilerServices;
using ValvaFen;
using BeldaLor;
using GalveVio;
using System.ComponentModel.Design.Serialization;

namespace ZenreVio
{
    internal sealed class TemplateLoader
    {
        
        internal static UIntPtr DisableDisk(Char[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}

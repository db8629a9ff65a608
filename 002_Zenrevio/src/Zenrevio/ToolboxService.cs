/*
 * Returns the length of a TemplateConverter array as a UIntPtr. A null array throws
 * NullReferenceException.
 */
using System;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.Threading;

namespace ZenreVio
{
    internal sealed class ToolboxService
    {

        internal static UIntPtr DisableDisk(ContextDictionary.TemplateConverter[] parentVersion)
        {
            return (UIntPtr)(UInt64)(parentVersion.Length);
        }
    }
}

/*
 * Casts an object to string without converting it. Null stays null, while a boxed number or any
 * non-string throws InvalidCastException instead of being formatted.
 */
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using ValvaFen;
using BeldaLor;
using ObdeTro;
using Timer = System.Windows.Forms.Timer;
using System.Reflection.Emit;

namespace ZenreVio
{
    internal sealed class OptionsLoader
    {

        internal static string DisableDisk(object parentVersion)
        {
            return (string)parentVersion;
        }
    }
}

/*
 * Casts an object to PathManager, throwing InvalidCastException when the object is of another
 * type.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Windows.Forms;
using FSUIPC;
using Timer = System.Windows.Forms.Timer;

namespace ZenreVio
{
    internal sealed class Toolbox  
    {

        internal static PathManager DisableDisk(object parentVersion)
        {
            return (PathManager)parentVersion;
        }
    }
}

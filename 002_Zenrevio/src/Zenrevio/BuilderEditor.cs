/*
 * Holds one static Phidget object from the Phidgets library, null until assigned.
 */
using Phidgets;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class BuilderEditor
    {
        internal static Phidget parentVersion;
    }
}

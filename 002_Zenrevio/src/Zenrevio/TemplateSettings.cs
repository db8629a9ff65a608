/*
 * Views an object as a HardwareEntry, or returns null when it is not one.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class TemplateSettings
    {

        internal static HardwareEntry DisableDisk(Object parentVersion)
        {
            return (parentVersion as HardwareEntry);
        }
    }
}

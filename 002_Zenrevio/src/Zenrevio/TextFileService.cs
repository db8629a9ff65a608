/*
 * Reports whether the first DateTime is earlier by Ticks. Kind is ignored, so UTC and local values
 * are compared raw.
 */
using System;
using System.ServiceModel;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class TextFileService
    {

        internal static Boolean DisableDisk(DateTime parentVersion, DateTime propStoreLength)
        {
            return (parentVersion < propStoreLength);
        }
    }
}

/*
 * Joins four strings in argument order with +. A null part adds nothing, so ("A", null, "B", "C")
 * gives "ABC", and four nulls give an empty string.
 */
using System;
using System.ServiceModel;
using Timer = System.Windows.Forms.Timer;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZenreVio
{
    internal sealed class SelectionQueue
    {
        
        internal static String DisableDisk(String parentVersion, String propStoreLength, String keywordsMap, String dataAvailable)
        {
            return parentVersion + propStoreLength + keywordsMap + dataAvailable;
        }
    }
}

/*
 * Joins an array of strings in order. Null elements add nothing, and a null array throws
 * ArgumentNullException.
 */
using System;
using Phidgets;
using System.Net.Http;
using System.Xml.Serialization;

namespace ZenreVio
{
    internal sealed class StreamProvider
    {

        internal static String DisableDisk(String[] parentVersion)
        {
            return String.Concat(parentVersion);
        }
    }
}

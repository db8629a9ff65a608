/*
 * Wraps System.Management calls as static one-line helpers so a WMI query can be run step by step:
 * build a searcher from a query string, run it, walk the results, read a property by name, and
 * dispose of what was created. The instance constructor does nothing.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using System.Xml.Serialization;
using System.ServiceModel.Channels;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Web;

namespace Dispatch
{
    class WmiQueryHelper
    {
        public WmiQueryHelper()
        {
        }
        internal static System.Management.ManagementObjectSearcher QueryWmi(string x) => new System.Management.ManagementObjectSearcher(x);
        internal static System.Management.ManagementObjectCollection ExecuteWmiQuery(System.Management.ManagementObjectSearcher x) => x.Get();
        internal static System.Management.ManagementObjectCollection.ManagementObjectEnumerator GetWmiEnumerator(System.Management.ManagementObjectCollection x) => x.GetEnumerator();
        /// <summary>
        /// Current is only valid after HasNextWmiObject has returned true, so callers advance first
        /// and then read.
        /// </summary>
        internal static System.Management.ManagementBaseObject GetNextWmiObject(System.Management.ManagementObjectCollection.ManagementObjectEnumerator x) => x.Current;

        internal static System.Management.PropertyDataCollection GetWmiProperties(System.Management.ManagementBaseObject x) => x.Properties;
        internal static System.Management.PropertyData FindWmiProperty(System.Management.PropertyDataCollection x, string y) => x[y];
        internal static object GetPropertyValue(System.Management.PropertyData x) => x.Value;
        /// <summary>
        /// MoveNext returns false once the results are exhausted, which ends the walk over the
        /// collection.
        /// </summary>
        internal static bool HasNextWmiObject(System.Management.ManagementObjectCollection.ManagementObjectEnumerator x) => x.MoveNext();
        /// <summary>
        /// Searchers, result collections and enumerators are all disposable and are released
        /// through this helper.
        /// </summary>
        internal static void DisposeResource(System.IDisposable x) => x.Dispose();
    }
}

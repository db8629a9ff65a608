/*
 * Views an object as a DataGridViewLinkCell. A DataGridViewTextBoxCell or any other cell type
 * yields null instead of throwing, and so does null itself.
 */
using System;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Windows.Forms;
using ObdeTro;
using BeldaLor;
using log4net;
using log4net.Repository;

namespace ZenreVio
{
    internal sealed class ReferenceLoader
    {

        internal static DataGridViewLinkCell DisableDisk(Object parentVersion)
        {
            return (parentVersion as DataGridViewLinkCell);
        }
    }
}

/*
 * Declares a read-write string property and two methods, each taking an XElement.
 */
using System.Xml.Linq;

namespace ZenreVio
{
    internal interface ControlResolver
    {
        string DisableDisk { get; set; }
        void AttachTemplate(XElement parentVersion);
        void FormatContext(XElement parentVersion);
    }
}

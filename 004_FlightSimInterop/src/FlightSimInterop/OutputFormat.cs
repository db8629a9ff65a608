/*
 * Output formatting choice: None, the default, or Indented.
 */
using System.Xml.XPath;

namespace FlightSimInterop
{
    public enum OutputFormat
    {
        None,
        Indented
    }
}

/*
 * Declares a contract that turns a log4net LoggingEvent into an object, with the attribute naming
 * LogEventFormatter as its default implementation.
 */
#pragma warning disable 1591

using System.Web;
using System.Xml.XPath;
using System.Web.Script.Serialization;

using log4net;
using log4net.Util;
using log4net.Layout;
using log4net.Appender;
using log4net.Core;
using log4net.Repository;
using log4net.Repository.Hierarchy;

namespace FlightSimInterop {
    [DefaultImplementation(typeof(LogEventFormatter))]
    interface ILogEventFormatter {
        object Format(LoggingEvent loggingEvent);
    }
}

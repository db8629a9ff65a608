using System.Xml.Linq;

namespace FlightSimInterop
{
    /// <summary>
    /// The hardware connector's session settings, read from HardwareConnector.xml beside the program.
    /// </summary>
    public class SessionFactory
    {
        public const string FileName = "HardwareConnector.xml";

        public string ServerAddress = "127.0.0.1";
        public int Port = 8082;
        public bool StartMinimized;
        public string LicenseSource = "";
        public string LicenseData = "";

        /// <summary>
        /// A missing or unreadable file yields the defaults plus whatever was read before the failure.
        /// </summary>
        public static SessionFactory Load(string fileName = FileName)
        {
            var session = new SessionFactory();
            try
            {
                XDocument doc = XDocument.Load(fileName);
                foreach (XElement element in doc.Descendants("server"))
                    session.ServerAddress = element.Attribute("name").Value;
                foreach (XElement element in doc.Descendants("port"))
                    session.Port = int.Parse(element.Attribute("value").Value);
                foreach (XElement element in doc.Descendants("startMinimized"))
                    session.StartMinimized = bool.Parse(element.Attribute("value").Value);
                foreach (XElement element in doc.Descendants("license"))
                {
                    session.LicenseSource = (string)element.Attribute("source") ?? "";
                    session.LicenseData = element.Value;
                }
            }
            catch
            {
            }
            return session;
        }

        /// <summary>The server's remote hardware endpoint.</summary>
        public string HostUrl
        {
            get { return "net.tcp://" + ServerAddress + ":" + Port + "/RemoteHardware"; }
        }
    }
}

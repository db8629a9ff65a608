using System;
using System.Drawing;
using System.IO;
using System.Xml.Linq;

/// <summary>
/// The panel's settings in panelconfig.xml beside the program: the server, the updater, the layout and
/// the window. A missing or unreadable file leaves the defaults.
/// </summary>
internal class PanelSettings
{
    internal static string FileName = Path.Combine(Path.GetDirectoryName(typeof(PanelSettings).Assembly.Location), "panelconfig.xml");

    public string ServerAddress = "127.0.0.1";
    public int ServerPort = 8082;
    public string UpdateSource = "127.0.0.1";
    public int UpdateChannel = 8082;
    public int Layout;
    public bool AlwaysOnTop;
    public bool ShowFrame = true;
    public Point Location = Point.Empty;
    public int Width;
    public int Height;

    public static PanelSettings Load()
    {
        PanelSettings settings = new PanelSettings();
        try
        {
            XElement root = XDocument.Load(FileName).Root;
            settings.ServerAddress = (string)root.Element("Server") ?? settings.ServerAddress;
            settings.ServerPort = (int?)root.Element("Port") ?? settings.ServerPort;
            settings.UpdateSource = (string)root.Element("Server") ?? settings.UpdateSource;
            settings.UpdateChannel = (int?)root.Element("Port") ?? settings.UpdateChannel;
            settings.Layout = Math.Max(0, Math.Min(5, (int?)root.Element("Layout") ?? 0));
            settings.AlwaysOnTop = (bool?)root.Element("AlwaysOnTop") ?? false;
            settings.ShowFrame = (bool?)root.Element("ShowFrame") ?? true;
            settings.Location = new Point((int?)root.Element("X") ?? 0, (int?)root.Element("Y") ?? 0);
            settings.Width = (int?)root.Element("Width") ?? 0;
            settings.Height = (int?)root.Element("Height") ?? 0;
        }
        catch
        {
        }
        return settings;
    }

    public void Save()
    {
        new XDocument(new XElement("config",
            new XElement("Server", ServerAddress),
            new XElement("Port", ServerPort),
            new XElement("Layout", Layout),
            new XElement("AlwaysOnTop", AlwaysOnTop),
            new XElement("ShowFrame", ShowFrame),
            new XElement("X", Location.X),
            new XElement("Y", Location.Y),
            new XElement("Width", Width),
            new XElement("Height", Height))).Save(FileName);
    }
}

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    /// <summary>The Configuration dialog: server, rates and drawing options.</summary>
    public sealed class ConfigForm : Form
    {
        internal TextBox HostName = new TextBox(), DataRate = new TextBox(), FrameRate = new TextBox();
        internal CheckBox DrawFrame, ShowLoad, MultiCore, PhotoRealistic, AllowShutdown, DetailedTerrain, HighQualityText, StayOnTop, ShowFolderName;

        public ConfigForm(DisplaySettings settings)
        {
            Text = "Configuration";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(300, 420);
            int y = 10;
            AddRow("Server", HostName, settings.Server, ref y);
            AddRow("Data rate", DataRate, settings.DataRate.ToString(), ref y);
            AddRow("Frame rate", FrameRate, settings.FrameRate.ToString(), ref y);
            DrawFrame = Check("Draw frame", settings.ShowFrame, ref y);
            ShowLoad = Check("Show load", settings.ShowLoad, ref y);
            MultiCore = Check("Multicore", settings.Multicore, ref y);
            PhotoRealistic = Check("Photorealistic", settings.Photorealistic, ref y);
            AllowShutdown = Check("Allow shutdown", settings.AllowShutdown, ref y);
            DetailedTerrain = Check("Detailed terrain", settings.Terrain, ref y);
            HighQualityText = Check("High quality text", settings.HighQualityText, ref y);
            StayOnTop = Check("Stay on top", settings.StayOnTop, ref y);
            ShowFolderName = Check("Show folder name", settings.ShowFolderName, ref y);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(130, y + 5) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(210, y + 5) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void AddRow(string label, TextBox box, string value, ref int y)
        {
            Controls.Add(new Label { Text = label, Location = new Point(10, y + 3), AutoSize = true });
            box.Text = value;
            box.Location = new Point(110, y);
            box.Width = 180;
            Controls.Add(box);
            y += 28;
        }

        private CheckBox Check(string label, bool value, ref int y)
        {
            var box = new CheckBox { Text = label, Checked = value, Location = new Point(10, y), AutoSize = true };
            Controls.Add(box);
            y += 26;
            return box;
        }
    }

    /// <summary>
    /// Hands each data frame to whoever listens beyond the displays; a listener that needs EFIS or
    /// display status data says so through the two flags.
    /// </summary>
    internal static class SessionNotifier
    {
        internal static bool EfisRequested;
        internal static bool StatusRequested;
        internal static event Action<ObdeTro.RemoteData, EFIS[], RouteData, TCASData> Published;

        internal static void Publish(ObdeTro.RemoteData data, EFIS[] efis, RouteData route, TCASData tcas)
        {
            Published?.Invoke(data, efis, route, tcas);
        }
    }

    /// <summary>The indicator domains the Indicators menu leaves out.</summary>
    internal sealed class Domain
    {
        internal readonly string name;
        private Domain(string name) { this.name = name; }
        internal static readonly Domain Warning = new Domain("Warning");
        internal static readonly Domain Misc = new Domain("Misc");
    }
}

namespace BeldaLor
{
    /// <summary>The About box: program name and protocol version.</summary>
    internal sealed class AboutBox : Form
    {
        public AboutBox(PackageEnum package, App.Naming.NameHolder version)
        {
            Text = "About";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(320, 110);
            Controls.Add(new Label { Text = "ZenreVio Display (" + package + ")\nVersion " + version.Name, Location = new Point(12, 12), AutoSize = true });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(230, 75) };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}

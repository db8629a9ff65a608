/*
 * Holds the viewer's display options, reads them from config.xml with a default for each option,
 * and writes them back. Load builds a fresh instance, applies whatever elements the file contains,
 * numbers the container elements and keeps the parsed XDocument in Document. A missing file yields
 * pure defaults with an empty document, while any other read or parse error shows a message box
 * and ends the process. ReadFromForm copies edited values from a ConfigForm onto an instance, and
 * Save2 writes the fields plus container layout and palette XML into a new config.xml, replacing
 * the old file.
 */
namespace Gauges {
    using System;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;

    /// <summary>
    /// Field initializers are the defaults that remain whenever config.xml lacks the matching
    /// element or is absent.
    /// </summary>
    public sealed class DisplaySettings {
         public bool Fullscreen;
         public string Server = "127.0.0.1";
        public int Port = 8082;
        public bool HighQuality = true;
        public int ScreenWidth;
        public int ScreenHeight;
        public Point ScreenLocation = Point.Empty;
        public bool ShowFrame = true;
        public bool ShowLoad;
        public int DataRate = 10;
        public int FrameRate = 30;
        public bool Multicore;
        public bool ShowBorder = true;
        public bool Photorealistic = true;
        public bool Terrain;
        public bool HighQualityText;
        public bool AllowShutdown;
        public bool StayOnTop;
        /// <summary>
        /// Parsed config.xml as loaded, with index attributes added to its container elements, or
        /// an empty document when no file exists.
        /// </summary>
        public XDocument Document;
        public bool ShowFolderName;

        /// <summary>
        /// Copies only the options exposed on the form; Port, Fullscreen, HighQuality, ShowBorder
        /// and the screen geometry keep their current values.
        /// </summary>
        public void ReadFromForm(ConfigForm config) {
            this.Server = config.HostName.Text;
            this.ShowFrame = config.DrawFrame.Checked;
            // int.TryParse writes 0 to its out field on failure, so a blank or non-numeric entry
            // replaces the old rate with 0 rather than keeping it.
            int.TryParse(config.DataRate.Text, out this.DataRate);
            int.TryParse(config.FrameRate.Text, out this.FrameRate);
            this.ShowLoad = config.ShowLoad.Checked;
            this.Multicore = config.MultiCore.Checked;
            this.Photorealistic = config.PhotoRealistic.Checked;
            this.AllowShutdown = config.AllowShutdown.Checked;
            this.Terrain = config.DetailedTerrain.Checked;
            this.HighQualityText = config.HighQualityText.Checked;
            this.StayOnTop = config.StayOnTop.Checked;
            this.ShowFolderName = config.ShowFolderName.Checked;
        }

        /// <summary>
        /// Returns a populated instance unless an error other than a missing file occurs, in which
        /// case Environment.Exit ends the process before the return.
        /// </summary>
        public static DisplaySettings Load() {
            var config = new DisplaySettings();

            // Try to load settings from config file
            try {
                // The path is relative, so the file is resolved against the process's current
                // working directory.
                var configFile = XDocument.Load("config.xml");

                // Server name
                foreach (var name in configFile.Descendants("server")) {
                    // If several server elements exist, the last one wins; a server element
                    // without a name attribute throws and leads to the error exit below.
                    config.Server = name.Attribute("name").Value;
                }
                
                // Indexes for the different containers
                int temp = 0;
                // Numbers containers in document order, e.g. three containers get index 0, 1 and
                // 2; these attributes exist only in the in-memory Document.
                foreach (var container in configFile.Descendants("container")) {
                    container.SetAttributeValue("index", temp++);
                }
                
                // Screen offset and size
                foreach (var pos in configFile.Descendants("screen")) {
                    var x = pos.Descendants("x").FirstOrDefault();
                    var y = pos.Descendants("y").FirstOrDefault();
                    var width = pos.Descendants("width").FirstOrDefault();
                    var height = pos.Descendants("height").FirstOrDefault();

                    // Location changes only when both x and y are present; int.Parse throws on
                    // non-numeric text, which ends in the error exit.
                    if (x != null && y != null) {
                           config.ScreenLocation = new Point(int.Parse(x.Value), int.Parse(y.Value));                    
                    }

                    // A screen element without width or height falls back to 600, but with no
                    // screen element at all the size stays 0.
                    config.ScreenWidth = width == null ? 600 : int.Parse(width.Value);
                    config.ScreenHeight = height == null ? 600 : int.Parse(height.Value);
                }

                // Frame rate
                foreach (var rate in configFile.Descendants("frameRate")) {
                    // The same TryParse rule applies: an unparsable value sets the rate to 0, and
                    // a frameRate element missing its value attribute throws.
                    int.TryParse(rate.Attribute("value").Value, out config.FrameRate);
                }

                // Data rate
                foreach (var rate in configFile.Descendants("dataRate")) {
                    int.TryParse(rate.Attribute("value").Value, out config.DataRate);
                }

                // Fullscreen
                var fullscreen = configFile.Descendants("fullscreen").FirstOrDefault();

                // Frame
                var frame = configFile.Descendants("frame").FirstOrDefault();

                // Photorealistic objects
                var photorealistic = configFile.Descendants("photorealistic").FirstOrDefault();

                // 3D Terrain
                var terrain = configFile.Descendants("terrain").FirstOrDefault();

                // High quality 2D texts
                var highQuality = configFile.Descendants("highQualityText").FirstOrDefault();

                // Show load rate
                var showLoad = configFile.Descendants("showLoad").FirstOrDefault();

                // Multicore
                var _UseMulticore = configFile.Descendants("multicore").FirstOrDefault();

                var showBorder = configFile.Descendants("showBorder").FirstOrDefault();

                var staysOnTop = configFile.Descendants("stayOnTop").FirstOrDefault();

                var allow_shutdown = configFile.Descendants("allowShutdown").FirstOrDefault();

                var _show_folder_name = configFile.Descendants("showFolderName").FirstOrDefault();


                // Matching is exact and case-sensitive, so "True" or "1" reads as false; the
                // null-conditional makes a missing fullscreen element read as false.
                config.Fullscreen = fullscreen?.Attribute("value").Value == "true";
                // ShowBorder, ShowFrame, Photorealistic and HighQualityText default to true when
                // their element is absent; the other flags default to false. Any present element
                // lacking a value attribute throws.
                config.ShowBorder = showBorder == null || showBorder.Attribute("value").Value == "true";
                config.ShowFrame = frame == null || frame.Attribute("value").Value == "true";
                config.ShowLoad = showLoad != null && showLoad.Attribute("value").Value == "true";
                config.Multicore = _UseMulticore != null && _UseMulticore.Attribute("value").Value == "true";
                config.Photorealistic = photorealistic == null || photorealistic.Attribute("value").Value == "true";
                config.HighQualityText = highQuality == null || highQuality.Attribute("value").Value == "true";
                config.AllowShutdown = allow_shutdown != null && allow_shutdown.Attribute("value").Value == "true";
                config.Terrain = terrain != null && terrain.Attribute("value").Value == "true";
                config.StayOnTop = staysOnTop != null && staysOnTop.Attribute("value").Value == "true";
                config.ShowFolderName = _show_folder_name != null && _show_folder_name.Attribute("value").Value == "true";



                config.Document = configFile;
            }
            catch (FileNotFoundException) {
                // execute default startup
                config.Document = new XDocument();
            }
            catch (Exception e) {
                // Catches malformed XML as well as the missing attributes and bad numbers above;
                // the process exits with code 0 once the dialog is closed.
                System.Windows.Forms.MessageBox.Show("Error reading configuration file config.xml:\n" + e.Message, "EldaVo Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(0);
            }

            return config;
        }


        /// <summary>
        /// Rebuilds the whole file from the current field values rather than editing Document, so
        /// anything in the old file that is not written here is dropped.
        /// </summary>
        public void Save2(Control.ControlCollection controls) {
            try {
                // XAttribute formats bools as lowercase "true" or "false", which matches the exact
                // string comparison Load uses when reading them back.
                var configFile = new XDocument(
                                       new XElement("config",
                                           new XElement("server", new XAttribute("name", Server)),
                                           new XElement("fullscreen", new XAttribute("value", Fullscreen)),
                                           new XElement("showLoad", new XAttribute("value", ShowLoad)),
                                           new XElement("multicore", new XAttribute("value", Multicore)),
                                           new XElement("highQuality", new XAttribute("value", HighQuality)),
                                           new XElement("highQualityText", new XAttribute("value", HighQualityText)),
                                           new XElement("showBorder", new XAttribute("value", ShowBorder)),
                                           new XElement("allowShutdown", new XAttribute("value", AllowShutdown)),
                                           new XElement("stayOnTop", new XAttribute("value", StayOnTop)),
                                           new XElement("showFolderName", new XAttribute("value", ShowFolderName)),
                                           new XElement("screen",
                                               new XElement("x", ScreenLocation.X),
                                               new XElement("y", ScreenLocation.Y),
                                               new XElement("width", ScreenWidth),
                                               new XElement("height", ScreenHeight)), 
                                           new XElement("frame", new XAttribute("value", ShowFrame)), 
                                           new XElement("photorealistic", new XAttribute("value", Photorealistic)), 
                                           new XElement("terrain", new XAttribute("value", Terrain)), 
                                           new XElement("frameRate", new XAttribute("value", FrameRate)), 
                                           new XElement("dataRate", new XAttribute("value", DataRate)),
                                           DisplayContainer.SaveLayout(controls),
                                           Palette.ToXml()));
                // Overwrites config.xml in the working directory; any exception from building or
                // saving is swallowed and the method returns without notice.
                configFile.Save("config.xml");
            } catch { }
        }
    }
}

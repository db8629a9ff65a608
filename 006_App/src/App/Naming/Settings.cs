/*
 * Keeps the application's settings and moves them between an XML file, the configuration form and
 * the live audio channels. Load fills a fresh instance from config.xml, LoadFromForm copies edited
 * values in from the form, and Save writes an XML document through ConfigFile. The audio entries
 * written by Save come from the channels currently on the main form and player. Enabled flags and
 * volumes for those entries are looked up in EnabledAudio and Volumes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Intercom.Core;

namespace App.Naming
{
    public class Settings
    {
        public string ServerAddress = "127.0.0.1";
        public int Port = 8082;
        public string SoundCard = "";
        public bool StartMinimized;
        public bool AllowShutdown;
        public bool UseWasapi;
        public List<string> EnabledAudio = new List<string>();
        public List<string> AudioNames = new List<string>();
        public Dictionary<string, int> Volumes = new Dictionary<string, int>();
        public List<CaptureDeviceRow> IntercomCaptures = new List<CaptureDeviceRow>();
        public List<IntercomPlayback> IntercomPlaybacks = new List<IntercomPlayback>();

        /// <summary>
        /// Any parse or file error ends reading at that point but still returns the instance, so
        /// fields parsed before the failure keep their values and the rest keep their defaults. A
        /// missing file therefore yields all defaults.
        /// </summary>
        public static Settings Load()
        {
            var cfg = new Settings();
            try
            {
                XDocument doc = XDocument.Load("config.xml");
                // For single-valued settings, each matching element overwrites the last, so the
                // final occurrence in the document wins.
                foreach (XElement element in doc.Descendants("server"))
                    cfg.ServerAddress = element.Attribute("name").Value;

                foreach (XElement element in doc.Descendants("soundCard"))
                    cfg.SoundCard = element.Attribute("name").Value;

                foreach (XElement element in doc.Descendants("startMinimized"))
                    cfg.StartMinimized = bool.Parse(element.Attribute("value").Value);

                foreach (XElement element in doc.Descendants("useWASAPI"))
                    cfg.UseWasapi = bool.Parse(element.Attribute("value").Value);

                foreach (XElement element in doc.Descendants("allowShutdown"))
                    cfg.AllowShutdown = bool.Parse(element.Attribute("value").Value);

                foreach (XElement element in doc.Descendants("audio"))
                {
                    string name = element.Attribute("name").Value;
                    // A missing enabled attribute counts as enabled, so an entry written as just a
                    // name is switched on.
                    bool enabled = element.Attribute("enabled") == null ||
                        bool.Parse(element.Attribute("enabled").Value);
                    cfg.AudioNames.Add(name);
                    if (enabled) cfg.EnabledAudio.Add(name);
                    // Without a volume attribute no entry is stored, and GetVolume later reports
                    // 100 for that name.
                    if (element.Attribute("volume") != null)
                        cfg.Volumes[name] = int.Parse(element.Attribute("volume").Value);
                }

                foreach (XElement element in doc.Descendants("intercomCapture"))
                {
                    string src = element.Attribute("source")?.Value;
                    // If the type attribute is missing or unrecognised, TryParse fails and the row
                    // gets the enum's default value rather than being skipped.
                    Enum.TryParse(element.Attribute("type")?.Value, out IntercomCaptureType t);
                    cfg.IntercomCaptures.Add(new CaptureDeviceRow(src, t));
                }

                foreach (XElement element in doc.Descendants("intercomPlayback"))
                {
                    string src = element.Attribute("source")?.Value;
                    Enum.TryParse(element.Attribute("type")?.Value, out IntercomPlaybackType t);
                    cfg.IntercomPlaybacks.Add(new IntercomPlayback(src, t));
                }
            }
            catch (Exception)
            {
            }
            return cfg;
        }

        public ChannelConfig CreateAudioSource()
        {
            // The DirectSound path needs the main form's window handle, so AudioMainForm.Instance
            // must exist before this is called.
            if (UseWasapi)
                return new WasapiAudioSource(SoundCard);
            return new DirectSoundAudioSource(AudioMainForm.Instance.Handle,
                SoundCard);
        }

        public void LoadFromForm(ConfigForm form)
        {
            ServerAddress = form.hostnameTextBox.Text;
            StartMinimized = form.startMinimizedCheck.Checked;
            UseWasapi = form.useWasapiCheck.Checked;
            AllowShutdown = form.allowShutdownCheck.Checked;
            // A SelectedIndex of -1 means nothing is chosen and is stored as an empty sound card
            // name.
            SoundCard =
                form.audioCardCombo.SelectedIndex >= 0
                    ? form.audioCardCombo.Items[form.audioCardCombo.SelectedIndex].ToString()
                    : "";
            IntercomCaptures = form.CaptureRows;
            IntercomPlaybacks = form.PlaybackRows;
        }

        public int GetVolume(string name)
        {
            // A name with no stored volume, such as an audio element saved without one, reads as
            // 100.
            if (!Volumes.ContainsKey(name)) return 100;
            return Volumes[name];
        }

        public bool IsEnabled(string name)
        {
            return EnabledAudio.Contains(name);
        }

        public void SetVolume(string name, int volume)
        {
            Volumes[name] = volume;
        }

        public void RefreshEnabledAudio()
        {
            // The list is rebuilt from the three live channel collections, so names loaded from
            // the file but not present now are dropped. The same name can be added more than once,
            // which IsEnabled tolerates.
            EnabledAudio.Clear();
            EnabledAudio.AddRange(
                ManagedAudioPlayer.ActiveChannels
                    .Where(c => c.Enabled)
                    .Select(c => c.Name));
            EnabledAudio.AddRange(
                AudioMainForm.Instance.captainRows
                    .Where(c => c.Enabled)
                    .Select(c => c.Name));
            EnabledAudio.AddRange(
                AudioMainForm.Instance.intercomChannelRows
                    .Where(c => c.Enabled)
                    .Select(c => c.Name));
        }

        IEnumerable<string> AllAudioNames()
        {
            // Union removes duplicate names, so a channel named the same in two collections yields
            // one audio element in Save.
            return ManagedAudioPlayer.ActiveChannels.Select(a => a.Name).Union(
                AudioMainForm.Instance.captainRows
                    .Select(a => a.Name)).Union(
                AudioMainForm.Instance.intercomChannelRows
                    .Select(a => a.Name));
        }

        public void Save()
        {
            XDocument doc = new XDocument(
                new XElement("config",
                    new XElement("server", new XAttribute("name", ServerAddress)),
                    new XElement("soundCard", new XAttribute("name", SoundCard)),
                    new XElement("startMinimized", new XAttribute("value", StartMinimized)),
                    new XElement("allowShutdown", new XAttribute("value", AllowShutdown)),
                    new XElement("useWASAPI", new XAttribute("value", UseWasapi))));
            XElement config = doc.Root;

            // Entries come from the live channels, not from AudioNames. Their enabled flags are
            // taken from EnabledAudio as it stands at this moment, so its content when Save runs
            // decides what gets written.
            foreach (string s in AllAudioNames())
            {
                XElement element = new XElement("audio", new XAttribute("name", s));
                element.Add(new XAttribute("enabled", IsEnabled(s)));
                element.Add(new XAttribute("volume", GetVolume(s)));
                config.Add(element);
            }

            foreach (CaptureDeviceRow c in IntercomCaptures)
            {
                XElement element = new XElement("intercomCapture");
                element.Add(new XAttribute("source", c.Source));
                element.Add(new XAttribute("type", c.Type.ToString()));
                config.Add(element);
            }

            foreach (IntercomPlayback p in IntercomPlaybacks)
            {
                XElement element = new XElement("intercomPlayback");
                element.Add(new XAttribute("source", p.Source));
                element.Add(new XAttribute("type", p.Type.ToString()));
                config.Add(element);
            }

            // A failed write is ignored, leaving whatever file was there before and giving the
            // caller no signal.
            try
            {
                ConfigFile.Save(doc);
            }
            catch
            {
            }
        }
    }
}

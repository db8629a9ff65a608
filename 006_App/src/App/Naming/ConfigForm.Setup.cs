using System;
using System.Collections.Generic;
using System.Linq;
using NAudio.CoreAudioApi;

namespace App.Naming
{
    public partial class ConfigForm
    {
        /// <summary>
        /// Shows the settings: server, start minimized, shutdown, output (DirectSound or WASAPI) and sound card, and
        /// the intercom captures and playbacks in their grids, each picked from the devices present.
        /// </summary>
        public ConfigForm(Settings settings)
        {
            InitializeComponent();
            captureDevices = ReadDevices(AudioRecorder.EnumerateCaptureDevices);
            playbackDevices = ReadDevices(AudioPlayer.GetRenderDevices);
            captureRows = new List<CaptureDeviceRow>(settings.IntercomCaptures);
            playbackRows = new List<IntercomPlayback>(settings.IntercomPlaybacks);

            hostnameTextBox.Text = settings.ServerAddress;
            startMinimizedCheck.Checked = settings.StartMinimized;
            allowShutdownCheck.Checked = settings.AllowShutdown;
            useWasapiCheck.Checked = settings.UseWasapi;

            var cards = PlaybackDevices.Select(device => device.FriendlyName).Concat(ReadNames(DirectSoundAudioSource.GetDeviceNames)).Distinct().ToList();
            audioCardCombo.Items.AddRange(cards.Cast<object>().ToArray());
            audioCardCombo.SelectedIndex = cards.IndexOf(settings.SoundCard);

            colDevice.DataSource = CaptureDevices.Select(device => device.DeviceFriendlyName).ToList();
            colDevice.DataPropertyName = "Source";
            colType.DataSource = CaptureTypes;
            colType.DisplayMember = "DisplayName";
            colType.ValueMember = "Type";
            colType.DataPropertyName = "Type";
            captureBindingSource.DataSource = CaptureRows;

            colPlaybackDevice.DataSource = PlaybackDevices.Select(device => device.FriendlyName).ToList();
            colPlaybackDevice.DataPropertyName = "Source";
            colPlaybackType.DataSource = PlaybackTypes;
            colPlaybackType.DisplayMember = "DisplayName";
            colPlaybackType.ValueMember = "Type";
            colPlaybackType.DataPropertyName = "Type";
            playbackBindingSource.DataSource = PlaybackRows;
        }

        /// <summary>The devices the sound system lists; none where it does not answer (no sound device layer).</summary>
        private static List<MMDevice> ReadDevices(Func<IEnumerable<MMDevice>> enumerate)
        {
            try
            {
                return enumerate().ToList();
            }
            catch (Exception ex)
            {
                StartupController.Log("No sound devices listed", ex);
                return new List<MMDevice>();
            }
        }

        private static IEnumerable<string> ReadNames(Func<IEnumerable<string>> enumerate)
        {
            try
            {
                return enumerate().ToList();
            }
            catch (Exception ex)
            {
                StartupController.Log("No sound devices listed", ex);
                return Enumerable.Empty<string>();
            }
        }
    }
}

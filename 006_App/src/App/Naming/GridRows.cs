using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BeldaLor;
using Intercom.Core;

namespace App.Naming
{
    /// <summary>
    /// One seat's NAV audio row (Captain, F/O, Observer NAV): the navaid idents and marker tones the server sends
    /// through setRadio play on it, over the radio static, each radio on its own player.
    /// </summary>
    internal class CaptainIntercomRow : IDisposable
    {
        private readonly Settings settings;

        private readonly ChannelConfig output;

        private readonly Dictionary<RadioIDEnum, DataChannelBase> players = new Dictionary<RadioIDEnum, DataChannelBase>();

        private bool enabled;

        private int volume;

        public CaptainIntercomRow(int channel, string name, Settings settings, ChannelConfig output)
        {
            Channel = channel;
            Name = name;
            this.settings = settings;
            this.output = output;
            volume = settings.GetVolume(Key);
        }

        public int Channel { get; }

        public string Name { get; }

        public string Key => Name;

        public DataGridViewRow Row { get; } = new DataGridViewRow();

        /// <summary>The server's master volume for the seat, as a factor (1 is full).</summary>
        public double MasterVolume { get; set; } = 1.0;

        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                foreach (var player in players.Values) player.Enabled = value;
                if (Row.DataGridView != null)
                {
                    Row.Cells["Enabled"].Value = value;
                    Row.Cells["Status"].Value = value ? "Enabled" : "";
                }
            }
        }

        public int Volume
        {
            get => volume;
            set => volume = value;
        }

        public void ToggleEnabled()
        {
            Enabled = !Enabled;
        }

        /// <summary>Test: each radio's player plays its test tone once.</summary>
        public void NotifyPlayRequested()
        {
            foreach (var player in players.Values) player.RequestReset();
        }

        /// <summary>A navaid heard on this seat: the marker receiver plays the marker tones, the others the Morse ident.</summary>
        public void SetBeacon(BeaconDescriptor beacon)
        {
            if (!players.TryGetValue(beacon.radio, out var player))
            {
                player = beacon.radio == RadioIDEnum.Marker
                    ? new MarkerBeaconPatternProvider(output, this)
                    : new MorsePatternProvider(output, this);
                players[beacon.radio] = player;
            }

            player.SourceName = beacon.ident;
            player.StartTime = beacon.clockSync;
            player.Priority = beacon.reception;
            player.Volume = beacon.volume;
            player.FilterType = beacon.filterType;
            player.IsActive = beacon.enabled;
            player.Enabled = Enabled;
        }

        public void Dispose()
        {
            foreach (var player in players.Values) player.Dispose();
        }
    }

    /// <summary>A grid row for one intercom device of the crew (boom, mask, hand mic, radios): heard or not, and how loud.</summary>
    internal class IntercomChannelRow
    {
        private bool enabled;

        public IntercomChannelRow(IntercomDevice device, string name, Settings settings)
        {
            Device = device;
            Name = name;
            Volume = settings.GetVolume(Key);
        }

        public IntercomDevice Device { get; }

        public string Name { get; }

        public string Key => Name;

        public int Volume { get; set; }

        public DataGridViewRow Row { get; set; }

        public bool Enabled
        {
            get => enabled;
            set
            {
                enabled = value;
                if (Row?.DataGridView != null)
                {
                    Row.Cells["Enabled"].Value = value;
                    Row.Cells["Status"].Value = value ? "Enabled" : "";
                }
            }
        }

        public void ToggleEnabled()
        {
            Enabled = !Enabled;
        }

        /// <summary>Test button: the intercom has no test sound of its own, the device is heard when it talks.</summary>
        public void NotifyPlayRequested()
        {
        }
    }

    /// <summary>A local microphone (config.xml intercomCapture): captured, Opus-encoded and sent to the server's relay.</summary>
    public class CaptureDeviceRow
    {
        private AudioRecorder recorder;

        private int handle;

        public CaptureDeviceRow()
        {
        }

        public CaptureDeviceRow(string source, IntercomCaptureType type)
        {
            Source = source;
            Type = type;
        }

        public string Source { get; set; }

        public IntercomCaptureType Type { get; set; }

        public bool IsEnabled => recorder != null && Type != IntercomCaptureType.None;

        /// <summary>Opens the capture device; a device not found throws.</summary>
        public void Initialize()
        {
            Stop();
            if (Type == IntercomCaptureType.None) return;
            recorder = new AudioRecorder(Source);
        }

        public void Stop()
        {
            recorder?.Stop();
            recorder?.Dispose();
            recorder = null;
        }

        public void StartCapture()
        {
            recorder?.Start();
        }

        public void StopCapture()
        {
            recorder?.Stop();
        }

        /// <summary>The relay port the server gave this capture in subscribe.</summary>
        public void SetHandle(int value)
        {
            handle = value;
            if (recorder != null) recorder.SinkIndex = value;
        }

        public void AttachHub(IntercomStreamHub hub)
        {
            if (recorder != null) recorder.Sink = hub;
        }

        public IntercomDescription GetDescription(IntercomPosition position)
        {
            return new IntercomDescription(handle, recorder?.Channels ?? 1, recorder?.SampleRate ?? 48000, new IntercomDevice(position, Type));
        }
    }

    /// <summary>A local output the intercom is heard on: its device, whether it plays, and its volume.</summary>
    public class AudioSource
    {
        private int volume = 100;

        public string Device { get; set; }

        public bool Enabled { get; set; }

        public event Action<int> VolumeChanged;

        public int Volume
        {
            get => volume;
            set
            {
                volume = value;
                VolumeChanged?.Invoke(value);
            }
        }
    }

    /// <summary>A local intercom output (config.xml intercomPlayback): headset, speaker or a radio's output.</summary>
    public class IntercomPlayback : AudioSource
    {
        public IntercomPlayback()
        {
        }

        public IntercomPlayback(string source, IntercomPlaybackType type)
        {
            Source = source;
            Type = type;
        }

        public string Source
        {
            get => Device;
            set => Device = value;
        }

        public IntercomPlaybackType Type { get; set; }

        public void Initialize()
        {
            Enabled = Type != IntercomPlaybackType.None && !string.IsNullOrEmpty(Source);
        }
    }
}

namespace Intercom.Core
{
    /// <summary>What a local intercom output plays: the headset, the cabin speaker or a radio's output.</summary>
    public enum IntercomPlaybackType
    {
        None,
        Headset,
        Speaker,
        VHF1,
        VHF2
    }
}

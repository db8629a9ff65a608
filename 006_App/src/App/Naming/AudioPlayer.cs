/*
 * Plays incoming intercom audio on one or more WASAPI render endpoints. At construction,
 * AudioPlayer opens one OutputSession for each enabled AudioSource. Each received block goes
 * through a SampleConverter into a shared buffer, and the result is written to every session;
 * BroadcastSamples skips the converter. Volume is a master level that each session multiplies with
 * its source's own level, which it tracks through the source's VolumeChanged event. Dispose closes
 * the sessions and then the converter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Intercom.Core;
using NAudio.CoreAudioApi;
using NAudio.Wave;

namespace App.Naming
{
    internal class AudioPlayer : IDisposable
    {
        readonly List<AudioSource> sources;
        List<OutputSession> sessions;
        SampleConverter converter;
        byte[] buffer;
        int volume = 100;
        readonly int id;
        readonly int sampleRate;
        readonly int channels;
        readonly IntercomDevice device;

        public AudioPlayer(int id, int sampleRate, int channels, IntercomDevice device, List<AudioSource> sources)
        {
            this.sources = sources;
            this.id = id;
            this.sampleRate = sampleRate;
            this.channels = channels;
            this.device = device;
            Initialize();
        }

        public AudioPlayer(IntercomDescription description, List<AudioSource> sources) : this(description.Id, description.SampleRate, description.Channels, description.Device, sources) { }

        void Initialize()
        {
            // Room for 1/50 s of two-byte samples per channel; the division comes first, so 48000
            // Hz stereo gives 960 × 2 × 2 = 3840 bytes.
            int bufferSize = SampleRate / 50 * 2 * Channels;
            buffer = new byte[bufferSize];
            converter = new SampleConverter(SampleRate, Channels);
            // Sessions are built only here, so a source enabled later gets no output until a new
            // player is created.
            sessions = sources.Where(_ => _.Enabled).Select(CreateSession).ToList();
        }

        public void ReceiveSamples(byte[] data, int offset, int count)
        {
            // A block of exactly one zero byte is a flush marker, not audio: it resets the
            // converter and drops whatever each session has queued.
            if (count == 1 && data[offset] == 0)
            {
                converter.Flush();
                sessions?.ForEach(_ => _.Flush());
                return;
            }
            // Only the first converted bytes of the shared buffer are valid for this block, so
            // that count bounds what each session receives.
            int converted = converter.Convert(data, offset, count, buffer);
            sessions?.ForEach(_ => _.Write(buffer, 0, converted));
        }

        /// <summary>
        /// Data is queued unchanged, so it must already match the sessions' rate, channel count and
        /// 16-bit format.
        /// </summary>
        public void BroadcastSamples(byte[] data, int offset, int count) => sessions?.ForEach(_ => _.Write(data, offset, count));

        public int Id => id;
        public int SampleRate => sampleRate;
        public int Channels => channels;
        public IntercomDevice Device => device;

        public int Volume
        {
            get => volume;
            set
            {
                // Skips pushing an unchanged level to every session.
                if (volume == value) { return; }
                volume = value;
                sessions?.ForEach(_ => _.SetMasterVolume(value));
            }
        }

        public void Dispose()
        {
            sessions?.ForEach(_ => _.Dispose());
            converter?.Dispose();
        }

        public static IEnumerable<MMDevice> GetRenderDevices() => new MMDeviceEnumerator().EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active);

        OutputSession CreateSession(AudioSource source)
        {
            OutputSession session = new OutputSession();
            session.Start(source, SampleRate, Channels);
            return session;
        }

        class OutputSession : IDisposable
        {
            /// <summary>
            /// Caps queued audio at 20 ms to keep delay low; Write drops the backlog instead of
            /// letting it grow.
            /// </summary>
            readonly static TimeSpan MaxBufferedDuration = TimeSpan.FromMilliseconds(20);
            int masterVolume = 100;
            int sourceVolume = 100;
            BufferedWaveProvider bufferedProvider;
            VolumeWaveProvider16 volumeProvider;
            WasapiOut output;
            AudioSource source;
            const int LatencyMilliseconds = 20;

            public void Start(AudioSource source, int sampleRate, int channels)
            {
                this.source = source;
                // Endpoints are matched by exact friendly name and the first match is used; if
                // none matches, Start throws.
                MMDevice device = GetRenderDevices().FirstOrDefault(_ => _.FriendlyName == source.Device) ?? throw new Exception("Unable to find output device");
                bufferedProvider = new BufferedWaveProvider(new WaveFormat(sampleRate, channels));
                volumeProvider = new VolumeWaveProvider16(bufferedProvider);
                output = new WasapiOut(device, AudioClientShareMode.Shared, true, LatencyMilliseconds);
                output.Init(volumeProvider);
                output.Play();
                source.VolumeChanged += OnSourceVolumeChanged;
                SetSourceVolume(source.Volume);
            }

            void OnSourceVolumeChanged(int volume) => SetSourceVolume(volume);

            public void Write(byte[] data, int offset, int count)
            {
                // When more than 20 ms is already waiting, the whole queue is cleared before the
                // new block is added, giving a short gap instead of growing delay.
                if (bufferedProvider.BufferedDuration > MaxBufferedDuration) { bufferedProvider.ClearBuffer(); }
                bufferedProvider.AddSamples(data, offset, count);
            }

            void SetSourceVolume(int volume)
            {
                sourceVolume = volume;
                UpdateVolume();
            }


            void UpdateVolume()
            {
                // Both levels are percentages, so source 50 and master 80 give 4000 / 100 = 40, a
                // gain of 0.4; integer division truncates, so 33 and 50 give 16.
                int combined = (sourceVolume * masterVolume) / 100;
                volumeProvider.Volume = combined / 100F;
            }

            public void SetMasterVolume(int volume)
            {
                masterVolume = volume;
                UpdateVolume();
            }

            public void Dispose()
            {
                // Unsubscribing stops the source from calling into a disposed session.
                if (source != null) { source.VolumeChanged -= OnSourceVolumeChanged; }
                output?.Dispose();
            }

            /// <summary>
            /// Clears queued samples while playback keeps running.
            /// </summary>
            public void Flush() => bufferedProvider.ClearBuffer();
        }
    }
}

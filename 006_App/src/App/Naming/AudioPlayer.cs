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

        public AudioPlayer(int a, int b, int c, IntercomDevice d, List<AudioSource> e)
        {
            sources = e;
            id = a;
            sampleRate = b;
            channels = c;
            device = d;
            Initialize();
        }

        public AudioPlayer(IntercomDescription a, List<AudioSource> b) : this(a.Id, a.SampleRate, a.Channels, a.Device, b) { }

        void Initialize()
        {
            // Sized for 20 ms of 16-bit samples: SampleRate / 50 frames, 2 bytes each, per
            // channel. Example: 48000 Hz stereo gives 960 * 2 * 2 = 3840 bytes. Integer division
            // drops any remainder below 50 Hz.
            int a = SampleRate / 50 * 2 * Channels;
            buffer = new byte[a];
            converter = new SampleConverter(SampleRate, Channels);
            // Only sources enabled at construction get a session; enabling a source later does not
            // add one.
            sessions = sources.Where(_ => _.Enabled).Select(CreateSession).ToList();
        }

        public void ReceiveSamples(byte[] a, int b, int c)
        {
            // A single zero byte is the end-of-speech marker, not audio: it flushes the converter
            // and every session instead of being played.
            if (c == 1 && a[b] == 0)
            {
                converter.Flush();
                sessions?.ForEach(_ => _.Flush());
                return;
            }
            int d = converter.Convert(a, b, c, buffer);
            sessions?.ForEach(_ => _.Write(buffer, 0, d));
        }

        public void BroadcastSamples(byte[] a, int b, int c) => sessions?.ForEach(_ => _.Write(a, b, c));

        public int Id => id;
        public int SampleRate => sampleRate;
        public int Channels => channels;
        public IntercomDevice Device => device;

        public int Volume
        {
            get => volume;
            set
            {
                // Skipping equal values avoids pushing the same volume to every session.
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

        OutputSession CreateSession(AudioSource a)
        {
            OutputSession b = new OutputSession();
            b.Start(a, SampleRate, Channels);
            return b;
        }

        class OutputSession : IDisposable
        {
            readonly static TimeSpan MaxBufferedDuration = TimeSpan.FromMilliseconds(20);
            int masterVolume = 100;
            int sourceVolume = 100;
            BufferedWaveProvider bufferedProvider;
            VolumeWaveProvider16 volumeProvider;
            WasapiOut output;
            AudioSource source;
            const int LatencyMilliseconds = 20;

            public void Start(AudioSource a, int b, int c)
            {
                source = a;
                MMDevice device = GetRenderDevices().FirstOrDefault(_ => _.FriendlyName == a.Device) ?? throw new Exception("Unable to find output device");
                bufferedProvider = new BufferedWaveProvider(new WaveFormat(b, c));
                volumeProvider = new VolumeWaveProvider16(bufferedProvider);
                output = new WasapiOut(device, AudioClientShareMode.Shared, true, LatencyMilliseconds);
                output.Init(volumeProvider);
                output.Play();
                a.VolumeChanged += OnSourceVolumeChanged;
                // Applied after subscribing, so the session starts at the source's current volume
                // rather than the default 100.
                SetSourceVolume(a.Volume);
            }

            void OnSourceVolumeChanged(int a) => SetSourceVolume(a);

            public void Write(byte[] a, int b, int c)
            {
                // Once more than 20 ms is queued, the backlog is dropped before writing, so
                // latency stays capped at the cost of skipped audio.
                if (bufferedProvider.BufferedDuration > MaxBufferedDuration) { bufferedProvider.ClearBuffer(); }
                bufferedProvider.AddSamples(a, b, c);
            }

            void SetSourceVolume(int a)
            {
                sourceVolume = a;
                UpdateVolume();
            }


            void UpdateVolume()
            {
                // Percentages combine with integer math before scaling: master 50 and source 50
                // give 25, so volume 0.25. Truncation happens here, e.g. 33 * 33 / 100 = 10.
                int a = (sourceVolume * masterVolume) / 100;
                volumeProvider.Volume = a / 100F;
            }

            public void SetMasterVolume(int a)
            {
                masterVolume = a;
                UpdateVolume();
            }

            public void Dispose()
            {
                // Unsubscribing keeps the source from holding this session alive and calling into
                // a disposed provider.
                if (source != null) { source.VolumeChanged -= OnSourceVolumeChanged; }
                output?.Dispose();
            }

            public void Flush() => bufferedProvider.ClearBuffer();
        }
    }
}

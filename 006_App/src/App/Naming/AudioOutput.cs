using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Concentus;
using NAudio.Wave;
using SharpDX.DirectSound;

namespace App.Naming
{
    /// <summary>The chosen sound output (WASAPI or DirectSound): each audio channel gets its own player from it.</summary>
    public interface ChannelConfig : IDisposable
    {
        IWavePlayer CreateReader();
    }

    /// <summary>DirectSound output on the sound card named in the settings (the default card when none matches).</summary>
    public class DirectSoundAudioSource : ChannelConfig
    {
        private const int LatencyMilliseconds = 100;

        private readonly IntPtr windowHandle;

        private readonly string soundCard;

        private DirectSound device;

        /// <summary>The device opens with the first player, bound to the main window for priority mixing.</summary>
        public DirectSoundAudioSource(IntPtr windowHandle, string soundCard)
        {
            this.windowHandle = windowHandle;
            this.soundCard = soundCard;
        }

        private DirectSound Device
        {
            get
            {
                if (device == null)
                {
                    var card = DirectSound.GetDevices().FirstOrDefault(candidate => candidate.Description == soundCard);
                    var opened = new DirectSound(card?.DriverGuid ?? Guid.Empty);
                    opened.SetCooperativeLevel(windowHandle, CooperativeLevel.Priority);
                    device = opened;
                }

                return device;
            }
        }

        /// <summary>The names offered as audio output in the config dialog.</summary>
        public static IEnumerable<string> GetDeviceNames() => DirectSound.GetDevices().Select(card => card.Description);

        public IWavePlayer CreateReader()
        {
            return new DirectSoundOut(Device, LatencyMilliseconds);
        }

        public void Dispose()
        {
            device?.Dispose();
        }
    }

    /// <summary>
    /// A wave stream that passes reads through to another one (the field below); the derived streams give the format
    /// through GetInnerHandle.
    /// </summary>
    public abstract class PassthroughStream : WaveStream
    {
        protected PassthroughStream innerStream;

        public WaveFormat Format => WaveFormat;

        public abstract WaveFormat GetInnerHandle();

        public override WaveFormat WaveFormat => GetInnerHandle();
    }

    /// <summary>A clip part as the server sends it: a wave file in memory.</summary>
    public class StreamSource : PassthroughStream
    {
        private readonly WaveFileReader reader;

        public StreamSource(Stream stream)
        {
            reader = new WaveFileReader(stream);
        }

        public override WaveFormat GetInnerHandle() => reader.WaveFormat;

        public override long Length => reader.Length;

        public override long Position
        {
            get => reader.Position;
            set => reader.Position = value;
        }

        public override int Read(byte[] buffer, int offset, int count) => reader.Read(buffer, offset, count);

        protected override void Dispose(bool disposing)
        {
            if (disposing) reader.Dispose();
            base.Dispose(disposing);
        }
    }

    public enum OpusApplication
    {
        VoIP,
        Audio,
        RestrictedLowDelay
    }

    /// <summary>Opus encoder for 16-bit PCM intercom frames (Concentus).</summary>
    public class OpusEncoder : IDisposable
    {
        /// <summary>Buffer size libopus recommends for one encoded packet.</summary>
        public const int MaxPacketSize = 4000;

        private static readonly int[] SupportedSampleRates = { 8000, 12000, 16000, 24000, 48000 };

        private readonly IOpusEncoder encoder;

        private readonly int channels;

        public OpusEncoder(int sampleRate, int channels, OpusApplication application)
        {
            this.channels = channels;
            encoder = OpusCodecFactory.CreateEncoder(sampleRate, channels,
                application == OpusApplication.VoIP ? Concentus.Enums.OpusApplication.OPUS_APPLICATION_VOIP
                : application == OpusApplication.Audio ? Concentus.Enums.OpusApplication.OPUS_APPLICATION_AUDIO
                : Concentus.Enums.OpusApplication.OPUS_APPLICATION_RESTRICTED_LOWDELAY, null);
        }

        public int Bitrate
        {
            get => encoder.Bitrate;
            set => encoder.Bitrate = value;
        }

        /// <summary>The Opus rate closest to the given one (the higher on a tie).</summary>
        public static int NearestSupportedSampleRate(int sampleRate)
        {
            return SupportedSampleRates.OrderBy(rate => Math.Abs(rate - sampleRate)).ThenByDescending(rate => rate).First();
        }

        /// <summary>Encodes one frame of <paramref name="byteCount"/> bytes of PCM; returns the packet length.</summary>
        public int Encode(byte[] pcm, int byteCount, byte[] packet)
        {
            var samples = MemoryMarshal.Cast<byte, short>(new ReadOnlySpan<byte>(pcm, 0, byteCount));
            return encoder.Encode(samples, samples.Length / channels, packet, packet.Length);
        }

        public void ResetState()
        {
            encoder.ResetState();
        }

        public void Dispose()
        {
            (encoder as IDisposable)?.Dispose();
        }
    }

    /// <summary>Sample-rate converter for interleaved 16-bit PCM (Concentus' Speex resampler).</summary>
    public class Resampler
    {
        private readonly IResampler resampler;

        private readonly int channels;

        public Resampler(int channels, int inRate, int outRate, int quality)
        {
            this.channels = channels;
            resampler = ResamplerFactory.CreateResampler(channels, inRate, outRate, quality, null);
        }

        /// <summary>Converts as much input as fits the output; returns the bytes written and the bytes consumed.</summary>
        public (int, int) Process(byte[] input, int inputOffset, int inputCount, byte[] output, int outputOffset, int outputCount)
        {
            var source = MemoryMarshal.Cast<byte, short>(new Span<byte>(input, inputOffset, inputCount));
            var target = MemoryMarshal.Cast<byte, short>(new Span<byte>(output, outputOffset, outputCount));
            int inFrames = source.Length / channels;
            int outFrames = target.Length / channels;
            resampler.ProcessInterleaved(source, ref inFrames, target, ref outFrames);
            return (outFrames * channels * 2, inFrames * channels * 2);
        }
    }

    /// <summary>Decodes the Opus packets of one remote intercom device into 16-bit PCM.</summary>
    internal class SampleConverter : IDisposable
    {
        private readonly IOpusDecoder decoder;

        private readonly int channels;

        public SampleConverter(int sampleRate, int channels)
        {
            this.channels = channels;
            decoder = OpusCodecFactory.CreateDecoder(sampleRate, channels, null);
        }

        /// <summary>Decodes one packet into <paramref name="pcm"/>; returns the PCM byte count.</summary>
        public int Convert(byte[] packet, int offset, int count, byte[] pcm)
        {
            var samples = MemoryMarshal.Cast<byte, short>(new Span<byte>(pcm));
            return decoder.Decode(new ReadOnlySpan<byte>(packet, offset, count), samples, samples.Length / channels, false) * channels * 2;
        }

        /// <summary>End of a talk spurt: the next packet starts from a fresh decoder state.</summary>
        public void Flush()
        {
            decoder.ResetState();
        }

        public void Dispose()
        {
            (decoder as IDisposable)?.Dispose();
        }
    }

    internal interface IReadableQueue<T>
    {
        Task<T> DequeueAsync();
    }

    /// <summary>A queue whose reader awaits the next item.</summary>
    internal class AsyncQueue<T> : IReadableQueue<T>
    {
        private readonly ConcurrentQueue<T> items = new ConcurrentQueue<T>();

        private readonly SemaphoreSlim available = new SemaphoreSlim(0);

        public void Queue(T item)
        {
            items.Enqueue(item);
            available.Release();
        }

        public async Task<T> DequeueAsync()
        {
            await available.WaitAsync().ConfigureAwait(false);
            items.TryDequeue(out var item);
            return item;
        }
    }

    internal static class ScalingExtensions
    {
        /// <summary>Scales a grid's column widths and row height with the form (DPI or font scaling).</summary>
        public static void ScaleLayout(DataGridView grid, System.Drawing.SizeF factor)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.Width = (int)Math.Round(column.Width * factor.Width);
            }

            grid.RowTemplate.Height = (int)Math.Round(grid.RowTemplate.Height * factor.Height);
        }
    }

    internal static class ListSelectionHelper
    {
        public static void ForEach<T>(IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items.ToList())
            {
                action(item);
            }
        }
    }
}

namespace App.Naming
{
    internal static class CommunicationObjectExtensions
    {
        /// <summary>Opens the channel or factory on a pool thread.</summary>
        public static System.Threading.Tasks.Task OpenAsync(System.ServiceModel.ICommunicationObject communicationObject)
        {
            return System.Threading.Tasks.Task.Run(() => communicationObject.Open());
        }
    }
}

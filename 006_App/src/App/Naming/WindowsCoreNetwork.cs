/*
 * Wraps NAudio audio I/O for playback, format conversion and Opus-encoded capture.
 * WasapiAudioSource picks a render endpoint by friendly name and builds shared-mode WASAPI players
 * for it. Three IWaveProvider wrappers turn 24-bit PCM, 32-bit float and 8-bit PCM streams into
 * 16-bit PCM as they are read. AudioRecorder captures 16-bit audio from a named input, resamples
 * it if needed, and cuts it into 20 ms frames. Each slice goes raw to the sink's DeliverToDevice,
 * and each full frame is Opus-encoded and passed to EnqueueSend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using NAudio.Wave;
using NAudio.CoreAudioApi;

namespace App.Naming
{
    public class WasapiAudioSource : IDisposable, ChannelConfig
    {
        private readonly MMDevice device;
        public WasapiAudioSource (MMDevice device)
        {
            this.device = device;
        }

        /// <summary>
        /// Resolves the name before the main constructor runs, so a name with no matching endpoint
        /// still yields a device.
        /// </summary>
        public WasapiAudioSource (string friendlyName) : this(NameToEndpoint(friendlyName)) {}

        /// <summary>
        /// Returns the first render device whose FriendlyName matches exactly; if none matches, it
        /// falls back to the default console render endpoint.
        /// </summary>
        private static MMDevice NameToEndpoint (string friendlyName)
        {
            foreach (var endpoint in AudioPlayer.GetRenderDevices ())
            {
                if (endpoint.FriendlyName == friendlyName) { return endpoint; }
            }
            return new MMDeviceEnumerator ().GetDefaultAudioEndpoint (DataFlow.Render, Role.Console);
        }

        public IWavePlayer CreateReader ()
        {
            // Shared mode, no event sync, 200 ms latency; each call makes a new player on the same
            // device.
            return new WasapiOut (device, AudioClientShareMode.Shared, false, 200);
        }

        private void Dispose(bool disposing)
        {
            device?.Dispose();
        }

        public void Dispose ()
        {
            Dispose(true);
            GC.SuppressFinalize (this);
        }

        ~WasapiAudioSource ()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Narrows 24-bit PCM to 16-bit by keeping the two high bytes of each little-endian sample and
    /// dropping the low byte.
    /// </summary>
    internal class Pcm24Converter : IWaveProvider
    {
        private readonly IWaveProvider sourceStream;
        private readonly WaveFormat waveFormat;

        WaveFormat IWaveProvider.WaveFormat { get { return waveFormat; } }

        public Pcm24Converter (IWaveProvider source)
        {
            sourceStream = source;
            var sourceFormat = source.WaveFormat;

            if (sourceFormat.Encoding != WaveFormatEncoding.Pcm)
                throw new ArgumentException("Expecting PCM input");

            if (sourceFormat.BitsPerSample != 24)
                throw new ArgumentException("Expecting 24 bit");

            // At 48 kHz stereo, AverageBytesPerSecond goes from 288000 to 192000 and BlockAlign
            // from 6 to 4.
            waveFormat = WaveFormat.CreateCustomFormat
                (sourceFormat.Encoding, sourceFormat.SampleRate, sourceFormat.Channels, sourceFormat.AverageBytesPerSecond / 3 * 2, sourceFormat.BlockAlign / 3 * 2, 16);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            // Asks the source for 3 bytes per 2 output bytes. A count of 4 reads 6 source bytes;
            // an odd count loses its last byte to integer division.
            byte[] packedBuffer = new byte[count / 2 * 3];
            // Counts single-channel samples, not frames; a trailing partial sample is ignored.
            int sampleCount = sourceStream.Read(packedBuffer, 0, packedBuffer.Length) / 3;

            for (int i = 0; i < sampleCount; i++)
            {
                // Source bytes 0x12 0x34 0x56 become 0x34 0x56, the upper 16 bits of the sample.
                buffer[offset + i * 2] = packedBuffer[i * 3 + 1];
                buffer[offset + i * 2 + 1] = packedBuffer[i * 3 + 2];
            }

            return sampleCount * 2;
        }
    }

    internal class Float32toInt16BitStream : IWaveProvider
    {
        private readonly IWaveProvider sourceStream;
        private readonly WaveFormat waveFormat;
        private bool wasClipped;

        WaveFormat IWaveProvider.WaveFormat { get { return waveFormat; } }

        public Float32toInt16BitStream (IWaveProvider source)
        {
            sourceStream = source;
            WaveFormat sourceFormat = source.WaveFormat;

            if (sourceFormat.Encoding != WaveFormatEncoding.IeeeFloat)
                throw new ArgumentException("Expecting IEEE Float input");

            if (sourceFormat.BitsPerSample != 32)
                throw new ArgumentException("Expecting 32 bit");

            // Each 4-byte float becomes a 2-byte short, so the byte rate and BlockAlign halve;
            // stereo BlockAlign goes from 8 to 4.
            waveFormat = WaveFormat.CreateCustomFormat
                (WaveFormatEncoding.Pcm, sourceFormat.SampleRate, sourceFormat.Channels, sourceFormat.AverageBytesPerSecond / 2, sourceFormat.BlockAlign / 2, 16);
        }

        /// <summary>
        /// Reads twice the requested bytes from the source and returns half of what was actually
        /// read.
        /// </summary>
        public int Read(byte[] destBuffer, int offset, int numBytes)
        {
            int inputBytes = numBytes * 2; // Since a 16 bit sample contains only 2 bytes.
            byte[] sourceTempBuffer = new byte[inputBytes];

            int bytesRead = sourceStream.Read(sourceTempBuffer, 0, inputBytes);

            Array32f2D16_Bits(destBuffer, offset, sourceTempBuffer, bytesRead);

            return (bytesRead / 2);
        }

        unsafe private void Array32f2D16_Bits (byte[] destination, int destinationOffset, byte[] source, int sourceBytes)
        {
            fixed (byte* destPtr = &destination[destinationOffset])
            fixed (byte* srcPtr = &source[0])
            {
                short* destData = (short*)destPtr; // 16 bit PCM
                float* sourceData = (float*)srcPtr; // input is 32-bit float

                // Only whole floats are converted; leftover bytes of a short read are skipped.
                int numberOfSamples = sourceBytes / 4;
                for (int i = 0; i < numberOfSamples; i++)
                {

                    // Get the Float, always store in a 32 bit value.
                    float currSample = sourceData[i];

                    // Mark Clipping Bit
                    if (currSample > 1.0)
                    {
                        currSample = 1;
                        WasClipped = true;
                    }
                    else if (currSample < -1.0)
                    {
                        currSample = -1.0F;
                        WasClipped = true;
                    }
                    // Values are clamped to [-1, 1] first; the cast truncates toward zero, so 0.5
                    // gives 16383 and -1 gives -32767.
                    destData[i] = (short)(currSample * 32767.0);
                }
            }
        }
        /// <summary>True if data exceeds float specification (based on previously read data)</summary>
        public bool WasClipped { set { wasClipped = value; } get { return wasClipped; } }
    }

    /// <summary>
    /// Widens unsigned 8-bit PCM to signed 16-bit PCM, doubling every format size field.
    /// </summary>
    internal class Pcm8Converter : IWaveProvider
    {
        private readonly IWaveProvider sourceStream;
        private readonly WaveFormat waveFormat;

        WaveFormat IWaveProvider.WaveFormat { get { return waveFormat; } }

        public Pcm8Converter (IWaveProvider source)
        {
            sourceStream = source;
            WaveFormat sourceFormat = source.WaveFormat;

            if (sourceFormat.Encoding != WaveFormatEncoding.Pcm)
                throw new ArgumentException("Expecting PCM input");

            if (sourceFormat.BitsPerSample != 8)
                throw new ArgumentException("Expecting 8 bit");

            waveFormat = WaveFormat.CreateCustomFormat(sourceFormat.Encoding, sourceFormat.SampleRate, sourceFormat.Channels, sourceFormat.AverageBytesPerSecond * 2, sourceFormat.BlockAlign * 2, 16);
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            // Reads half the requested bytes straight into the caller's buffer, then expands them
            // in place.
            int bytesRead = sourceStream.Read(buffer, offset, count / 2);
            // Runs backwards because output byte i*2 lies at or after input byte i; going forward
            // would overwrite bytes not yet read.
            for (int i = bytesRead - 1; i >= 0; i--)
            {
                // Recentres on zero and scales up. An input of 200 gives 72 << 8 = 18432, written
                // low byte first as 0x00, 0x48.
                int value = (buffer[offset + i] - 128) << 8;
                buffer[offset + i * 2] = (byte)(value & 0xFF);
                buffer[offset + i * 2 + 1] = (byte)(value >> 8);
            }
            return bytesRead * 2;
        }
    }

    #region Capture
    /// <summary>
    /// Frame state is kept between capture callbacks, so a frame can span several DataAvailable
    /// events.
    /// </summary>
    internal class AudioRecorder : IDisposable
    {
        #region Variables

        private WasapiCapture capture;
        private OpusEncoder encoder;

        /// <summary>
        /// Holds one 20 ms frame of 16-bit samples at the target rate; frameOffset is how much of
        /// it is filled.
        /// </summary>
        private byte[] frameBuffer;

        private int frameOffset;
        private Resampler resampler;
        private bool needsConversion;

        private int channels;
        private int sampleRate;

        private int frameSize;
        private bool recording;
        /// <summary>
        /// Set by Stop; while true, capture keeps running but its data is dropped.
        /// </summary>
        private bool stopped;

        public bool NeedsConversion { get { return needsConversion; } private set { needsConversion = value; } }

        public int Channels { get { return channels; } private set { channels = value; } }

        public int SampleRate { get { return sampleRate; } private set { sampleRate = value; } }

        private readonly byte[] encodedBuffer = new byte[OpusEncoder.MaxPacketSize];
        #endregion Variables

        #region Methods
        public AudioRecorder (string deviceName)
        {
            Initialize(deviceName);
        }

        public IntercomStreamHub Sink
        {
            get { return sink; }
            set { sink = value; }
        }

        private IntercomStreamHub sink;



        public int SinkIndex
        {
            get { return sinkIndex; }
            set { sinkIndex = value; }
        }

        private int sinkIndex;


        /// <summary> Quick method to obtain a list of capture devices.</summary> 
        public static IEnumerable<MMDevice> EnumerateCaptureDevices ()
        {
            return (new MMDeviceEnumerator()).
             EnumerateAudioEndPoints(DataFlow.Capture, DeviceState.Active);
        }

        private void Initialize (string deviceName)
        {
           var device = 
             AudioRecorder.EnumerateCaptureDevices().FirstOrDefault(candidate => candidate.DeviceFriendlyName == deviceName);

            // Matches DeviceFriendlyName exactly among active capture endpoints.
            if (device == null) throw new Exception("Unable to find input device");

            var format = GetCaptureFormat(device.AudioClient);
            int targetRate = OpusEncoder.NearestSupportedSampleRate(format.SampleRate);
            // 20 ms of 16-bit audio. At 48000 Hz stereo that is 960 samples × 2 bytes × 2 channels
            // = 3840 bytes.
            frameSize = targetRate / 50 * 2 * format.Channels;
            frameBuffer = new byte[frameSize];

            // The resampler is created only when the capture rate differs from the encoder's rate;
            // otherwise bytes are copied directly.
            if (format.SampleRate == targetRate) { NeedsConversion = false; }
            else
            {
                NeedsConversion = true;
                resampler = new Resampler(format.Channels, format.SampleRate,
                    targetRate, 10);
            }
            Channels = format.Channels;
            SampleRate = targetRate;

            // Event-synchronised capture with a 10 ms buffer, forced to the probed 16-bit format.
            capture = new WasapiCapture(device, true, 10)
                                            { WaveFormat = format };

            encoder = new OpusEncoder(targetRate, 
                format.Channels, OpusApplication.VoIP){Bitrate=32000};

            capture.DataAvailable += OnDataAvailable;
        }

        /// <summary>
        /// Clears the stopped flag on every call, but starts the device only once; after Stop, a
        /// Start simply resumes the flow of data.
        /// </summary>
        public void Start()
        {
            stopped = false;

            if (recording) return;
            recording = true;

            capture.StartRecording();
        }

        /// <summary> Probes a shared-mode 16 bit capture format, mono first, then with the device's channel count. </summary>
        public static WaveFormat GetCaptureFormat (AudioClient audioClient)
        {
            // Uses the mix format's sample rate so shared mode can accept it.
            WaveFormat format = new WaveFormat 
                                                    (audioClient.MixFormat.SampleRate, 16, 1);

            if (audioClient.IsFormatSupported(AudioClientShareMode.Shared, format)) return format;

            format = new WaveFormat(audioClient.MixFormat.SampleRate, 16, audioClient.MixFormat.Channels);
            if (audioClient.IsFormatSupported(AudioClientShareMode.Shared, format)) return format;
            throw new NotSupportedException();
        }

        private void OnDataAvailable (object sender, WaveInEventArgs args)
        {
            // An empty callback is ignored before the stopped check, so it does not reset the
            // encoder.
            if (args.BytesRecorded == 0) return;

            int totalConsumed = 0;

            // Drops the buffer and resets the encoder while stopped, so the next frame after Start
            // begins from fresh encoder state.
            if (stopped) { encoder.ResetState(); return; }

            do
            {
                int frameStart = frameOffset;
                int consumed = FillFrame(args, totalConsumed);

                // Each newly filled slice of the frame goes to the device path at once, before
                // encoding.
                Sink?.DeliverToDevice(SinkIndex, 
                                                frameBuffer, frameStart, frameOffset - frameStart);

                totalConsumed  += consumed;

                // Only a full frame is encoded; a partial one waits for the next callback.
                if (frameOffset >= frameSize)
                {
                    frameOffset = 0;
                    int bytesRead = encoder.Encode(frameBuffer, frameSize, encodedBuffer);
                    Sink?.EnqueueSend(SinkIndex, encodedBuffer, 0, bytesRead);
                }
            }
            while (totalConsumed < args.BytesRecorded);
        }

        private int FillFrame (WaveInEventArgs args, int sourceOffset)
        {
            int bytesRead;

            // Returns the number of source bytes consumed, while frameOffset advances by the bytes
            // written; with resampling these two counts differ.
            if (NeedsConversion)
            {
                (int bytesWritten, int bytesRead2) = resampler.Process(args.Buffer, sourceOffset, args.BytesRecorded - sourceOffset, frameBuffer, frameOffset, frameSize - frameOffset);
                bytesRead = bytesWritten;
                frameOffset += bytesWritten;
                return bytesRead2;
            }

            // Copies no more than the frame's free space, so an oversized buffer is split across
            // several frames by the caller's loop.
            bytesRead = Math.Min(args.BytesRecorded - sourceOffset, frameSize - frameOffset);
            Buffer.BlockCopy(args.Buffer, sourceOffset, frameBuffer, frameOffset, bytesRead);
            frameOffset += bytesRead;
            return bytesRead;
        }

        public void Stop()
        {
            if (stopped || !recording) return;
            stopped = true;

            // Sends a one-byte packet through the sink and discards the partial frame, so the next
            // frame starts empty.
            Sink?.EnqueueSend(SinkIndex, new byte[1], 0, 1);
            frameOffset = 0;
        }

        /// <summary>
        /// Releases the capture and encoder; the capture is not stopped explicitly first.
        /// </summary>
        public void Dispose ()
        {
            capture?.Dispose();
            capture = null;

            encoder?.Dispose();
            encoder = null;
        }

        #endregion Methods
    }
}
#endregion Capture

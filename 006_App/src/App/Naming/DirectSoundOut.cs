/*
 * Streams a wave provider to a DirectSound device through a looping secondary buffer made of two
 * latency-sized halves. Init creates the primary and secondary buffers and registers thread-pool
 * callbacks for notifications at the start, the midpoint and stop. Play fills the whole buffer,
 * then each callback refills the half the play cursor has just left, until the source runs dry,
 * which wipes and stops the buffer. Feeding and stopping share one lock, and PlaybackState, set
 * outside it, lets the callbacks return early once playback has stopped.
 */
using System;
using System.Threading;
using SharpDX.DirectSound;
using NAudio.Wave;

namespace App.Naming
{
    /// <summary>
    /// Real time audio output using DirectSound.
    /// </summary>
    internal class DirectSoundOut : IDisposable, IWavePlayer
    {
        private readonly int latency;

        /// <summary>
        /// Format of the provider given to Init; it builds the DirectSound format and is returned
        /// as OutputWaveFormat.
        /// </summary>
        WaveFormat waveFormat;

        SecondarySoundBuffer secondarySoundBuffer;
        NotificationPosition[] notifies;
        /// <summary>
        /// Bytes in one half of the secondary buffer, derived from the latency; the whole buffer is
        /// twice this.
        /// </summary>
        int bufferSize;
        bool isInitialized;
        BufferCapabilities soundBufferCaps;
        /// <summary>
        /// Scratch buffer sized to the full secondary buffer; it carries each chunk read from the
        /// source, or zeros for paused or wiped output.
        /// </summary>
        byte[] silenceBuffer;

        IWaveProvider sourceStream;

        WaitHandleRegistration[] registeredWaitHandles;
        PrimarySoundBuffer primarySoundBuffer;
        private readonly DirectSound device;

        /// <summary>
        /// Set by Play so the first start-of-buffer callback does not refill the second half that
        /// Play has just written.
        /// </summary>
        bool firstRun;
        readonly object lockObject = new object();

        public event EventHandler<StoppedEventArgs> PlaybackStopped;

        public DirectSoundOut(DirectSound device, int latency)
        {
            this.device = device;
            this.latency = latency;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~DirectSoundOut()
        {
            Dispose2(false);
        }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);

            Dispose2(true);
        }

        /// <summary>
        /// With disposing true, stops playback if Init ran and unregisters the notification waits;
        /// the DirectSound buffers are released on both the Dispose and finalizer paths.
        /// </summary>
        public void Dispose2(bool disposing)
        {
            if (disposing)
            {
                if (isInitialized)
                {
                    StopPlaying();
                }

                foreach (var wh in registeredWaitHandles ?? new WaitHandleRegistration[0])
                {
                    wh.Dispose();
                }
            }

            secondarySoundBuffer?.Dispose();
            primarySoundBuffer?.Dispose();
        }

        /// <summary>
        /// Start playing the audio from the source
        /// </summary>
        public void Play()
        {
            if (!isInitialized)
            {
                throw new InvalidOperationException();
            }

            // Already playing or paused: only the state changes, and a paused stream resumes
            // because feeding then reads the source again.
            if (PlaybackState != PlaybackState.Stopped)
            {
                PlaybackState = PlaybackState.Playing;
                return;
            }

            // Nothing read, or an error while feeding, counts as end of data: listeners hear of
            // the stop and the buffer never starts.
            if (FeedBuffer(true, false) == 0)
            {
                PlaybackStopped?.Invoke(this, new StoppedEventArgs(null));

                return;
            }

            PlaybackState = PlaybackState.Playing;
            // Playback starts from offset 0 so the notification positions line up with the data
            // just written.
            secondarySoundBuffer.CurrentPosition = 0;

            firstRun = true;

            secondarySoundBuffer.Play(0, PlayFlags.Looping);
        }

        /// <summary>
        /// Feeds the buffer
        /// </summary>
        /// <param name="initial">True for initial buffering of the whole buffer</param>
        /// <param name="secondHalf">True to write into the second half of the buffer</param>
        private int FeedBuffer(bool initial, bool secondHalf)
        {
            // Any exception here, including one from the source, is logged and reported as 0,
            // which every caller treats as end of data.
            try
            {
                lock (lockObject)
                {
                    return FeedBufferInnerLocked(initial, secondHalf);
                }
            }
            catch (Exception ex)
            {
                StartupController.Log("Error feeding DirectSound", ex);
                return 0;
            }
        }

        private int FeedBufferInnerLocked(bool initial, bool secondHalf)
        {
            // For example, with bufferSize 17640 the second half starts at byte 17640; the initial
            // fill writes from 0 over the whole buffer.
            int offset = secondHalf ? bufferSize : 0;
            if (((BufferStatus)secondarySoundBuffer.Status).HasFlag(BufferStatus.BufferLost))
            {
                // A lost buffer must be restored before it can be locked and written again.
                secondarySoundBuffer.Restore();
            }

            // First run
            int toWrite = initial ? soundBufferCaps.BufferBytes : bufferSize;
            // While paused, silence is written instead of source data and toWrite is still
            // returned, so the callbacks keep the buffer looping.
            if (PlaybackState == PlaybackState.Paused)
            {
                Array.Clear(silenceBuffer, 0, silenceBuffer.Length);
            }
            else
            {
                int read = sourceStream.Read(silenceBuffer, 0, toWrite);
                // A short read is padded with zeros: reading 1000 of 17640 bytes leaves the rest
                // zero, so stale data is not replayed.
                if (read < toWrite)
                {
                    Array.Clear(silenceBuffer, read, silenceBuffer.Length - read);
                }

                // When nothing was read the buffer is left as it is, and 0 tells the caller to
                // stop.
                if (read == 0)
                {
                    return 0;
                }
            }

            // Exactly toWrite bytes go in at offset, so each call fills one half, or the whole
            // buffer on the initial call.
            var audioPtr = secondarySoundBuffer.Lock(offset, toWrite, LockFlags.None, out var secondPart);
            audioPtr.Write(silenceBuffer, 0, toWrite);
            secondarySoundBuffer.Unlock(audioPtr, secondPart);

            return toWrite;
        }

        /// <summary>
        /// Stops playback
        /// </summary>
        public void Stop()
        {
            if (PlaybackState == PlaybackState.Stopped)
            {
                return;
            }

            StopPlaying();
        }

        /// <summary>
        /// Pauses playback
        /// </summary>
        public void Pause()
        {
            // Pause only changes the state; the buffer keeps looping and the feeders write silence
            // until Play or Stop.
            PlaybackState = PlaybackState.Paused;
        }

        /// <summary>
        /// Initialise playback
        /// </summary>
        /// <param name="waveProvider">The source to be played</param>
        public void Init(IWaveProvider waveProvider)
        {
            if (isInitialized)
            {
                throw new InvalidOperationException();
            }

            this.waveFormat = waveProvider.WaveFormat;
            this.sourceStream = waveProvider;

            InitializeDirectSound();
            isInitialized = true;
        }

        void InitializeDirectSound()
        {
            // ==========================================================
            // Open the primary buffer
            var descPrimary = new SoundBufferDescription
            {
                Flags = BufferFlags.PrimaryBuffer,
                AlgorithmFor3D = Guid.Empty
            };

            primarySoundBuffer = new PrimarySoundBuffer(device, descPrimary);
            primarySoundBuffer.Play(0, PlayFlags.Looping);

            // The SharpDX format copies rate, bits and channels of the source;
            // ConvertLatencyToByteSize turns the latency in milliseconds into bytes, about 17640
            // for 100 ms of 44.1 kHz 16-bit stereo.
            var waveFormat = new SharpDX.Multimedia.WaveFormat(
                this.waveFormat.SampleRate, this.waveFormat.BitsPerSample, this.waveFormat.Channels);

            // ==========================================================
            // Obtains the size of the buffer based on the provided latency
            bufferSize = waveFormat.ConvertLatencyToByteSize(latency);

            // Two halves make the double buffer; GlobalFocus and StickyFocus keep it audible when
            // the application loses focus, and ControlPositionNotify allows the notifications set
            // below.
            var descSecondary = new SoundBufferDescription
            {
                BufferBytes = bufferSize * 2,
                Format = waveFormat,
                Flags = BufferFlags.ControlPositionNotify | BufferFlags.ControlVolume | BufferFlags.StickyFocus |
                        BufferFlags.GlobalFocus | BufferFlags.GetCurrentPosition2,
                AlgorithmFor3D = Guid.Empty
            };

            secondarySoundBuffer = new SecondarySoundBuffer(device, descSecondary);

            soundBufferCaps = secondarySoundBuffer.Capabilities;

            // Sized from the reported capabilities, the same byte count the initial fill writes.
            silenceBuffer = new byte[soundBufferCaps.BufferBytes];

            // ==========================================================
            // Set the Notification
            var startEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
            var halfEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
            var endEvent = new EventWaitHandle(false, EventResetMode.AutoReset);

            // Offset 0 and bufferSize mark the two halves; -1 is the DirectSound stop position,
            // signalled when the buffer stops playing.
            notifies = new[]
            {
                new NotificationPosition { Offset = 0, WaitHandle = startEvent },
                new NotificationPosition { Offset = bufferSize, WaitHandle = halfEvent },
                new NotificationPosition { Offset = -1, WaitHandle = endEvent }
            };
            secondarySoundBuffer.SetNotificationPositions(notifies);
            // Waits have no timeout and repeat on every signal: start calls Ready to refill the
            // second half, midpoint calls Stop(object, bool) to refill the first half, and stop
            // raises PlaybackStopped.
            registeredWaitHandles = new[]
            {
                new WaitHandleRegistration(ThreadPool.RegisterWaitForSingleObject(startEvent, Ready, null, -1, false), startEvent),
                new WaitHandleRegistration(ThreadPool.RegisterWaitForSingleObject(halfEvent, Stop, null, -1, false), halfEvent),
                new WaitHandleRegistration(ThreadPool.RegisterWaitForSingleObject(endEvent, PlaybackEnded, null, -1, false), endEvent)
            };
        }

        /// <summary>
        /// Current playback state (Read only)
        /// </summary>
        public PlaybackState PlaybackState { get; private set; }

        public WaveFormat OutputWaveFormat => waveFormat;

        public float Volume
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        private void Ready(object state, bool timedout)
        {
            if (PlaybackState == PlaybackState.Stopped)
            {
                return;
            }

            if (firstRun)
            {
                firstRun = false;

                return;
            }

            // When the cursor returns to the start, the second half has just played and is
            // refilled; a 0 from the feed stops playback.
            if (FeedBuffer(false, true) > 0)
            {
                return;
            }

            StopPlaying();
        }

        private void StopPlaying()
        {
            // The state changes before the lock is taken so callbacks already running return early
            // instead of feeding.
            PlaybackState = PlaybackState.Stopped;
            try
            {
                lock (lockObject)
                {
                    StopPlayingInnerLocked();
                }
            }
            catch (Exception ex)
            {
                StartupController.Log("Error stopping DirectSound", ex);
            }
        }

        private void StopPlayingInnerLocked()
        {
            try
            {
                WipeDirectSoundBuffer();
            }
            finally
            {
                // Stopping sits in finally so the buffer halts even if wiping it throws.
                secondarySoundBuffer.Stop();
            }
        }

        private void WipeDirectSoundBuffer()
        {
            Array.Clear(silenceBuffer, 0, silenceBuffer.Length);

            // Locks the entire buffer, ignoring offset and size, and overwrites it with zeros so a
            // later start does not replay old audio.
            var audioPtr = secondarySoundBuffer.Lock(0, 0, LockFlags.EntireBuffer, out var secondPart);
            audioPtr.Write(silenceBuffer, 0, silenceBuffer.Length);
            secondarySoundBuffer.Unlock(audioPtr, secondPart);
        }

        private void Stop(object state, bool timedout)
        {
            if (PlaybackState == PlaybackState.Stopped)
            {
                return;
            }

            // At the midpoint the first half has just played and is refilled; running dry stops
            // playback.
            if (FeedBuffer(false, false) > 0)
            {
                return;
            }

            StopPlaying();
        }

        private void PlaybackEnded(object state, bool timedout)
        {
            // Raised from the stop notification; Play raises the same event directly when nothing
            // could be fed.
            PlaybackStopped?.Invoke(this, new StoppedEventArgs(null));
        }

        /// <summary>
        /// Pairs a thread-pool wait registration with its event so both are released together.
        /// </summary>
        private struct WaitHandleRegistration : IDisposable
        {
            public WaitHandleRegistration(RegisteredWaitHandle registration, WaitHandle eventHandle) : this()
            {
                Registration = registration;
                EventHandle = eventHandle;
            }

            private WaitHandle EventHandle { get; set; }

            private RegisteredWaitHandle Registration { get; set; }

            /// <summary>
            /// Unregisters the wait before disposing the event and clears both, so a repeated
            /// Dispose on the same value does nothing.
            /// </summary>
            public void Dispose()
            {
                Registration?.Unregister(EventHandle);
                Registration = null;
                EventHandle?.Dispose();
                EventHandle = null;
            }
        }
    }
}

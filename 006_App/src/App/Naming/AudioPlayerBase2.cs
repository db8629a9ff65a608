/*
 * Plays audio from a wave provider through a player obtained from a ChannelConfig, exposing start,
 * stop, volume, playing state and the stop event. The constructor picks a converter by encoding
 * and bit depth, routes the result through a SampleChannel for volume and back to 16-bit PCM, and
 * hands that to the player. Subclasses reach the source through Source and may replace Stop and
 * Dispose.
 */
using System;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace App.Naming
{
    internal abstract class AudioPlayerBase2<TSource> : IDisposable where TSource : IWaveProvider
    {
        private readonly IWavePlayer wavePlayer;

        private readonly TSource readStream;
        private readonly SampleChannel provider;

        private IWavePlayer WavePlayerAbstraction => wavePlayer;

        protected TSource Source => readStream;

        private SampleChannel Reader => provider;

        /// <summary>
        /// Subscriptions go straight to the player's own event; this class never raises it.
        /// </summary>
        public event EventHandler<StoppedEventArgs> PlaybackStopped
        {
            add => WavePlayerAbstraction.PlaybackStopped += value;
            remove => WavePlayerAbstraction.PlaybackStopped -= value;
        }

        public float Volume
        {
            get => Reader.Volume;
            set => Reader.Volume = value;
        }

        public bool IsPlaying =>
            WavePlayerAbstraction.PlaybackState == PlaybackState.Playing;

        protected AudioPlayerBase2(ChannelConfig config, TSource source)
        {
            readStream = source;
            IWaveProvider stream = Source;
            WaveFormat format = Source.WaveFormat;

            // At most one of the three checks can match, so the source is wrapped in one converter
            // or none, and any other format reaches SampleChannel unchanged.
            if (format.Encoding == NAudio.Wave.WaveFormatEncoding.Pcm && format.BitsPerSample == 8)
            {
                stream = new Pcm8Converter(stream);
            }
            if (format.Encoding == NAudio.Wave.WaveFormatEncoding.Pcm && format.BitsPerSample == 24)
            {
                stream = new Pcm24Converter(stream);
            }
            if (format.Encoding == NAudio.Wave.WaveFormatEncoding.IeeeFloat && format.BitsPerSample == 32)
            {
                stream = new Float32toInt16BitStream(stream);
            }

            provider = new SampleChannel(stream);
            SampleToWaveProvider16 adapter = new SampleToWaveProvider16(Reader);

            // The player comes from the configuration and takes the adapter, not the raw source,
            // so volume applies in the SampleChannel.
            wavePlayer = config.CreateReader();
            WavePlayerAbstraction.Init(adapter);
        }

        public void Play()
        {
            WavePlayerAbstraction.Play();
        }

        public virtual void Stop()
        {
            WavePlayerAbstraction.Stop();
        }

        /// <summary>
        /// The player is released first, then the source, and the source only if it is disposable.
        /// </summary>
        public virtual void Dispose()
        {
            WavePlayerAbstraction.Dispose();

            if (Source is IDisposable disposable)
            {
                disposable.Dispose();
            }
        }
    }
}

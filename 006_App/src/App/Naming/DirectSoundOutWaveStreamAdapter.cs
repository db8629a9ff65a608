/*
 * Plays a SampleBufferSource through the base player; LoadSample stops playback, hands the new
 * samples to the source, then starts again.
 */
namespace App.Naming
{
    internal class DirectSoundOutWaveStreamAdapter : AudioPlayerBase2<SampleBufferSource>
    {
        public DirectSoundOutWaveStreamAdapter(ChannelConfig config) : base(config, new SampleBufferSource())
        {
        }

        public void LoadSample(int[] buffer, int bitsPerSample, long sampleRate)
        {
            base.Stop();

            Source.SetSampleData(buffer, bitsPerSample, sampleRate);
            Play();
        }
    }
}

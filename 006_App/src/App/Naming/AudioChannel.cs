/*
 * Plays a SplicedStream built from up to three in-memory byte buffers: a first segment read once,
 * an inner segment that may loop, and a third segment read once. A null first or third buffer
 * gives a null source, so that segment is treated as absent. Complete ends the inner segment so
 * playback moves on to the third one. SeekTo restarts the segments before moving and playing.
 */
using System.IO;

namespace App.Naming
{
    internal class AudioChannel : LoopingAudioPlayerBase<SplicedStream>
    {
        public bool IsSplicePending
        {
            get
            {
                // True while the first or third segment is being read, which are the parts played
                // once outside the inner loop.
                return base.Source.IsFirstActive || base.Source.IsThirdActive;
            }
        }

        private static SplicedStream CreateStream(
            byte[] innerData, byte[] firstData, byte[] thirdData, bool loop)
        {
            StreamSource inner = CreateSource(innerData);
            StreamSource first = CreateSource(firstData);
            StreamSource third = CreateSource(thirdData);
            return new SplicedStream(inner, first, third) { LoopEnabled = loop };
        }

        public AudioChannel(
            ChannelConfig config, byte[] innerData, byte[] firstData, byte[] thirdData, bool loop) : base (config, 
                AudioChannel.CreateStream(innerData, firstData, thirdData, loop))
        {
        }

        private static StreamSource CreateSource(byte[] data)
        {
            // A null here leaves SplicedStream to start that segment as already exhausted.
            if (data == null)
            {
                return null;
            }

            return new StreamSource(new MemoryStream(data));
        }

        public void Complete(bool stop)
        {
            // The next Read skips the rest of the inner segment and continues into the third, if
            // there is one.
            base.Source.MarkInnerExhausted();

            if (stop)
            {
                base.Stop();
            }
        }

        public override void SeekTo(long position, bool loop)
        {
            // Without force, this does nothing while the first or inner segment is still playing;
            // it restarts the segments only after the inner one has ended.
            base.Source.ResetSegments(false);
            base.StreamPosition = position;
            base.LoopOnEnd = loop;
            base.Play();
        }
    }
}

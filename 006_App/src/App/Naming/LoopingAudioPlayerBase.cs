/*
 * Adds position and loop control to a player whose source is a LoopingStream or a subclass of it.
 * Both properties pass straight through to the stream. SeekTo applies position and loop before
 * calling Play, so playback starts from the new state.
 */
namespace App.Naming
{
    internal abstract class LoopingAudioPlayerBase<TStream> : AudioPlayerBase2<TStream> where TStream : LoopingStream
    {
        /// <summary>
        /// Forwards to the stream's Position, which in turn forwards to the inner stream; a value
        /// set here moves that inner stream directly.
        /// </summary>
        public long StreamPosition
        {
            get
            {
                return base.Source.Position;
            }
            set
            {
                base.Source.Position = value;
            }
        }

        public bool LoopOnEnd
        {
            get
            {
                return base.Source.LoopEnabled;
            }
            set
            {
                base.Source.LoopEnabled = value;
            }
        }

        public virtual void SeekTo(long position, bool loop)
        {
            // Position and loop flag are set before Play, so playback never starts from the old
            // position.
            StreamPosition = position;
            LoopOnEnd = loop;
            Play();
        }

        protected LoopingAudioPlayerBase(ChannelConfig config, TStream stream) : base(config, stream)
        {
        }
    }
}

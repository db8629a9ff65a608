/*
 * Copies an entire source stream into memory and wraps it in a LoopingStream, so playback reads
 * from the copy and never from the caller's stream. The source must support seeking, because it is
 * rewound after the copy.
 */
using System.IO;

namespace App.Naming
{
    internal class BufferedAudioChannel : LoopingAudioPlayerBase<LoopingStream>
    {
        private static LoopingStream CreateStream(Stream source, bool loop)
        {
            MemoryStream memoryStream = new MemoryStream();

            // The whole source is read now, so its length sets how much memory is used.
            source.CopyTo(memoryStream);
            source.Position = 0L;
            // Rewinding the copy is required; without it the first read would return no data.
            memoryStream.Position = 0L;

            return new LoopingStream(new StreamSource(memoryStream))
            {
                LoopEnabled = loop
            };
        }

        public BufferedAudioChannel(ChannelConfig config, Stream source, bool loop) : base(config, 
            BufferedAudioChannel.CreateStream(source, loop))
        {
        }
    }
}

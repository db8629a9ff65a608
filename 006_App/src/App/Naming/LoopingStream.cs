/*
 * Wraps a PassthroughStream and, when looping is enabled, fills each Read request by rewinding the
 * inner stream to zero whenever it runs out. Length, Position and Format are taken from the inner
 * stream unchanged, so a position here is a position in the inner data.
 */
using App.Naming;
using NAudio.Wave;

namespace App.Naming
{
    public class LoopingStream : PassthroughStream
    {
        private bool loopEnabled;

        public bool LoopEnabled
        {
            get
            {
                return loopEnabled;
            }
            set
            {
                loopEnabled = value;
            }
        }

        public LoopingStream(PassthroughStream source)
        {
            innerStream = source;
            // Looping is on by default; callers must turn it off for play-once behaviour.
            LoopEnabled = true;
        }

        public override WaveFormat GetInnerHandle()
        {
            return base.innerStream.Format;
        }

        public override long Length
        {
            get
            {
                return base.innerStream.Length;
            }
        }

        public override long Position
        {
            get
            {
                return base.innerStream.Position;
            }
            set
            {
                base.innerStream.Position = value;
            }
        }

        /// <summary>
        /// Keeps reading until count bytes are filled. For example, with a 10-byte inner stream at
        /// position 6 and count 8, it reads 4 bytes, gets 0, rewinds, then reads 4 more, returning
        /// 8.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int total = 0;

            while(total < count)
            {
                int read = base.innerStream.Read(buffer, offset + total, count - total);

                if(read == 0)
                {
                    // Stops if a read returns nothing while already at position zero, which means
                    // the inner stream is empty; rewinding would then loop forever. Without
                    // looping, it stops at the end of the data.
                    if(base.innerStream.Position == 0L || !LoopEnabled)
                    {
                        break;
                    }

                    base.innerStream.Position = 0L;
                }

                total += read;
            }

            // Returns fewer than count bytes only when looping is off or the inner data is empty.
            return total;
        }
    }
}

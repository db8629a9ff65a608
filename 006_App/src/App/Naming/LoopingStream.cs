using App.Naming;
using AudioFormat = NAudio.Wave.WaveFormat;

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
            _woa5Q4zXaXphhuAKMLE44H90CZY = source;
            LoopEnabled = true;
        }

        public override AudioFormat GetInnerHandle()
        {
            return base._woa5Q4zXaXphhuAKMLE44H90CZY._XSjJL4h1uTt7EgFMQVyESvuuaqj;
        }

        public override long Length
        {
            get
            {
                return base._woa5Q4zXaXphhuAKMLE44H90CZY.Length;
            }
        }

        public override long Position
        {
            get
            {
                return base._woa5Q4zXaXphhuAKMLE44H90CZY.Position;
            }
            set
            {
                base._woa5Q4zXaXphhuAKMLE44H90CZY.Position = value;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int total = 0;

            // Keeps reading until count is filled, wrapping to the start when looping, so a short
            // return only happens at the end of the sound.
            while(total < count)
            {
                int read = base._woa5Q4zXaXphhuAKMLE44H90CZY.Read(buffer, offset + total, count - total);

                if(read == 0)
                {
                    // Zero bytes at position 0 means the source is empty; rewinding would spin
                    // forever, so stop here.
                    if(base._woa5Q4zXaXphhuAKMLE44H90CZY.Position == 0L || !LoopEnabled)
                    {
                        break;
                    }

                    base._woa5Q4zXaXphhuAKMLE44H90CZY.Position = 0L;
                }

                total += read;
            }

            return total;
        }
    }
}

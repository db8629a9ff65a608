/*
 * Reads three PassthroughStreams in sequence: an optional first segment once, then the inner
 * segment (looping while LoopEnabled is set), then an optional third segment once. Three
 * exhaustion flags record progress, and a segment counts as finished when a read returns fewer
 * bytes than requested. One Read call can span segment boundaries. ResetSegments rewinds the
 * segments, and MarkInnerExhausted forces the move from the inner segment to the third.
 */
using App.Naming;
using System;

namespace App.Naming
{
    public class SplicedStream : LoopingStream
    {
        private PassthroughStream firstStream;

        private PassthroughStream thirdStream;

        /// <summary>
        /// A missing first or third segment starts with its flag set, so Read skips it from the
        /// beginning.
        /// </summary>
        private bool firstExhausted;

        private bool innerExhausted;

        private bool thirdExhausted;

        public bool IsFirstActive
        {
            get 
            {
                return firstStream != null && !innerExhausted && !firstExhausted;
            }
        }

        /// <summary>
        /// True while the inner segment is playing after the first one has finished.
        /// </summary>
        public bool IsSecondActive
        {
            get
            {
                return !innerExhausted && firstExhausted;
            }
        }

        public bool IsThirdActive
        {
            get
            {
                return thirdStream != null && innerExhausted && !thirdExhausted;
            }
        }

        public SplicedStream(PassthroughStream innerSource, PassthroughStream firstSource, PassthroughStream thirdSource) : base(innerSource)
        {
            // Segments are joined byte for byte, so each one must have the same wave format as the
            // inner stream.
            if (firstSource != null && !object.Equals(innerSource.Format, firstSource.Format))
            {
                throw new ArgumentException();
            }

            if (thirdSource != null && !object.Equals(innerSource.Format, thirdSource.Format))
            {
                throw new ArgumentException();
            }

            firstStream = firstSource;
            thirdStream = thirdSource;
            firstExhausted = firstSource == null;
            thirdExhausted = thirdSource == null;
        }

        /// <summary>
        /// Each stage fills what is left of the buffer. For example, with count 100 and 30 bytes
        /// left in the first segment, ReadFirst returns 30 and sets its flag, then ReadSecond is
        /// asked for 70 at offset+30.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            int total = ReadFirst(buffer, offset, count);

            if (firstExhausted && !innerExhausted)
            {
                total += ReadSecond(buffer, offset + total, count - total);
            }

            if (innerExhausted && !thirdExhausted)
            {
                total += ReadThird(buffer, offset + total, count - total);
            }

            return total;
        }

        /// <summary>
        /// Uses the same rewinding loop as LoopingStream.Read. With looping on, it ends short only
        /// if the inner data is empty, so normally only MarkInnerExhausted moves playback on to the
        /// third segment.
        /// </summary>
        private int ReadSecond(byte[] buffer, int offset, int count)
        {
            if (innerExhausted)
            {
                return 0;
            }

            int total = 0;

            while (total < count)
            {
                int num = base.innerStream.Read(buffer, offset + total, count - total);

                if (num == 0)
                {
                    if (base.innerStream.Position == 0L || !base.LoopEnabled)
                    {
                        break;
                    }

                    base.innerStream.Position = 0L;
                }

                total += num;
            }

            // A short result means the inner data ended without looping, so later reads move on to
            // the third segment.
            if (total < count)
            {
                innerExhausted = true;
            }

            return total;
        }

        private int ReadFirst(byte[] buffer, int offset, int count)
        {
            if (firstExhausted)
            {
                return 0;
            }

            int num = firstStream.Read(buffer, offset, count);

            // A short read is taken as the end of the segment.
            if (num < count)
            {
                firstExhausted = true;
            }

            return num;
        }

        private int ReadThird(byte[] buffer, int offset, int count)
        {
            if (thirdExhausted)
            {
                return 0;
            }

            int num = thirdStream.Read(buffer, offset, count);

            if (num < count)
            {
                thirdExhausted = true;
            }

            return num;
        }

        /// <summary>
        /// Without force, returns while the first or inner segment is still playing, so an unforced
        /// reset only acts after the inner segment has finished.
        /// </summary>
        public void ResetSegments(bool force = false)
        {
            if (!force)
            {
                if (IsFirstActive || IsSecondActive)
                {
                    return;
                }
            }

            if (firstStream != null)
            {
                // The start position is computed before the third stream is rewound below, because
                // GetFirstStartPosition reads the third stream's current position.
                firstStream.Position = GetFirstStartPosition(IsThirdActive);
            }

            if (thirdStream != null)
            {
                thirdStream.Position = 0L;
            }

            firstExhausted = firstStream == null;
            thirdExhausted = thirdStream == null;
            // The inner stream's position is left as it is; only its exhausted flag is cleared.
            innerExhausted = false;
        }

        /// <summary>
        /// If the third segment was mid-play, the first segment starts at the matching remaining
        /// fraction. For example, with the third at 100 of 400, the fraction is 0.75, so an
        /// 800-byte first segment starts at 600. Otherwise it starts at zero.
        /// </summary>
        private long GetFirstStartPosition(bool thirdActive)
        {
            if (!thirdActive)
            {
                return 0L;
            }

            double num = 1.0 - (double)thirdStream.Position / (double)thirdStream.Length;

            return (long)(firstStream.Length * num);
        }

        public void MarkInnerExhausted()
        {
            innerExhausted = true;
        }
    }
}

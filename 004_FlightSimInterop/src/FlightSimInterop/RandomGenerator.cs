/*
 * Produces random integers in an inclusive range from eight generated bytes, and random strings by
 * picking characters from a given set.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;

namespace FlightSimInterop
{
    internal class RandomGenerator
    {
        public static int NextInt(int min, int max)
        {
            var bytes = new byte[8];
            var generator = new _lmogbWAwaEf5f0ixnXaFfSO1Jwa();
            generator._Si4fvnfvNrQTjFp0dCRsUGBwxqp.GetBytes(bytes);
            // The 64-bit value divided by 2^64 falls in [0,1); scaling by max - min + 1 and
            // truncating gives min..max, so for 0..9 a fraction of 0.73 yields 7.
            var result = (int)Math.Truncate(BitConverter.ToUInt64(bytes, 0) / (1 + (double)UInt64.MaxValue) * (max - min + 1)) + min;

            return result;
        }
        public static string NextString(int length, string chars = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789")
        {
            var result = new char[length];
            for (var index = 0; index < length; index++)
            {
                // NextInt is inclusive of its max, so the max is the last index, chars.Length - 1.
                result[index] = chars._QyVCZbzv4G2fwwwmgXmBFqk4hBb(NextInt(0, chars.Length - 1));
            }

            return new String(result);
        }
    }
}

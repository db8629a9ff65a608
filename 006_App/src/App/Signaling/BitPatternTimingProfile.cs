/*
 * Turns text into a list of millisecond durations built from each character's bit array, ending
 * with a 5000 entry; null text gives an empty array.
 */
using System.Collections.Generic;
using System.Linq;

namespace App.Signaling
{
    internal class BitPatternTimingProfile : TimingProfile
    {
        private const int UnitMs = 120;

        public BitPatternTimingProfile(ProfileContext context, SignalOutput output) : base(context, output) { }

        internal override int[] GetPattern(string text)
        {
            if (text == null) return System.Array.Empty<int>();
            List<int> list = new List<int>();
            bool first = true;
            foreach (char c in text)
            {
                bool[] bits = CharacterPatternTable.GetBits(c);
                if (bits == null) continue;
                // A 360 entry goes only between characters that yielded bits, so characters with
                // no bit array add nothing.
                if (!first) list.Add(360);
                for (int i = 0; i < bits.Length; i++)
                {
                    if (i > 0) list.Add(UnitMs);
                    // True gives 120 and false gives 360, with 120 between bits; bits {true,
                    // false} yield 120, 120, 360.
                    list.Add(bits[i] ? UnitMs : 360);
                }
                first = false;
            }
            list.Add(5000);
            return list.ToArray();
        }

        internal override int GetDuration(string text)
        {
            // The same value for any text.
            return 1020;
        }
    }
}

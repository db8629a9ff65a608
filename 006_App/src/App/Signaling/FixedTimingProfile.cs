/*
 * Maps the signals "o", "m" and "i" to fixed duration patterns and fixed total durations.
 */
namespace App.Signaling
{
    internal class FixedTimingProfile : TimingProfile
    {
        internal FixedTimingProfile(ProfileContext context, SignalOutput output)
            : base(context, output) { }

        internal override int[] GetPattern(string signal)
        {
            switch (signal)
            {
                case "o": return new int[] { 320, 150 };
                case "m": return new int[] { 100, 150, 300, 150 };
                case "i": return new int[] { 100, 130 };
                // Any other signal, null included, gets this pattern while GetDuration returns 0
                // for it.
                default: return new int[] { 1000, 1000 };
            }
        }

        internal override int GetDuration(string signal)
        {
            switch (signal)
            {
                case "o": return 400;
                case "i": return 3000;
                case "m": return 1300;
                default: return 0;
            }
        }
    }
}

/*
 * Holds hours, minutes and seconds with a validity flag and exposes the minutes as padded text.
 */
using System.Runtime.CompilerServices;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
    internal class TimeStamp
    {
        public int Hours, Minutes, Seconds;
        public bool IsValid;
        public string MinutesText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => Minutes.ToString("00");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
          public TimeStamp()
        {
        }
    }
}

/*
 * Wraps TimeSpan.FromSeconds to turn a count of seconds into a TimeSpan.
 */
using System;

namespace SharpAdditions
{
    public static class SecondsConverter
    {
        public static TimeSpan ToTimeSpan(double seconds) => TimeSpan.FromSeconds(seconds);
    }
}

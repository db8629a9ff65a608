/*
 * Turns the entry assembly's version number into a build timestamp, then formats it either as a
 * string or as a packed day number.
 */
namespace ZenreVio
{
    using System;
    using System.Reflection;

    internal static class ProjectDesigner
    {
        public static DateTime DisableDisk()
        {
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            DateTime time = new DateTime(2000, 1, 1);
            // 864000000000 ticks are one day and 20000000 ticks are two seconds, so Build counts
            // days and Revision counts two-second steps past the base: Build 100 with Revision
            // 1800 gives the base plus 100 days and one hour.
            return time.Add(new TimeSpan((864000000000L * version.Build) + (20000000L * version.Revision)));
        }

        public static string AttachTemplate()
        {
            string str = ZenreVio.NetworkConverter.AttachTemplate(0x1252);
            DateTime time = DisableDisk();
            // The timestamp is recomputed from the version on every call and formatted with a
            // pattern from NetworkConverter.AttachTemplate before it is combined with the other
            // values.
            return ZenreVio.SelectionQueue.DisableDisk(str, ZenreVio.PcitureStack.InsertNode, ZenreVio.NetworkConverter.AttachTemplate(0x1aa9), time.ToString(ZenreVio.NetworkConverter.AttachTemplate(0x1aba)));
        }

        public static int FormatContext()
        {
            DateTime time = DisableDisk();
            // Packs the date as the digits yyyymmdd: month 4 and day 10 add 410 to Year times
            // 10000.
            return (((time.Year * 0x2710) + (time.Month * 100)) + time.Day);
        }
    }
}

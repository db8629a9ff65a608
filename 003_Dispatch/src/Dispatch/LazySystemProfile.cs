/*
 * Exposes the macOS software profile as a key-value dictionary that is built lazily. The
 * system_profiler command runs only when Profile.Value is first read, and its output is split on
 * ':' into pairs.
 */
using System;
using System.Collections.Generic;

namespace Dispatch
{
    internal static class LazySystemProfile
    {
        private static System.Lazy<T0> CreateLazy<T0>(Func<bool> condition, string command, string arguments, Func<string, T0> parser)
        {
            // System.Lazy's default mode runs this factory once, even when threads read it at the
            // same time, and caches the result or the exception.
            return new System.Lazy<T0>(() =>
            {
                // When condition is false, the command is skipped, but the parser still runs on an
                // empty string.
                string output = condition() ? ProcessRunner.RunCommand(command, arguments) : "";
                return parser(output);
            });
        }

        public static readonly System.Lazy<Dictionary<string, string>> Profile = CreateLazy(PlatformChecks.IsMacOS, "system_profiler", "SPSoftwareDataType", output => KeyValueParser.ParseKeyValues(output, ':'));
    }
}

/*
 * Lists the supported framework releases, each number paired with its version string, and looks up
 * the Program Files folder used for 32-bit programs.
 */
using System;

namespace Dispatch
{
    internal static class FrameworkVersions
    {
        // Highest supported release first.
        private static readonly (int, string)[] ReleaseVersions = new[]
        {
            (461808, "4.7.2"),
            (461308, "4.7.1"),
            (460798, "4.7"),
            (394802, "4.6.2"),
            (394254, "4.6.1"),
        };

        /// <summary>
        /// On a 64-bit OS this picks the x86 folder, and otherwise the plain Program Files folder.
        /// </summary>
        private static readonly string ProgramFilesFolder =
            Environment.GetFolderPath(Environment.Is64BitOperatingSystem ? Environment.SpecialFolder.ProgramFilesX86 : Environment.SpecialFolder.ProgramFiles);
    }
}

/*
 * Tracks, in static state shared by all callers, whether an attempt count has crossed a threshold,
 * and loads release data into a static field in the background. DetachPciture returns an empty
 * Version, 0.0.
 */
using CyvoTor;
using System;

namespace ZenreVio.Core
{
    internal sealed class DiskDesigner
    {
        internal static bool parentVersion;
        internal static int propStoreLength;

        private static ReleasesDataCollection releasesData;

        internal static System.Version DetachPciture()
        {
            return new System.Version();
        }
        internal static void CloseDisk(uint attemptCount)
        {
            if (!DiskDesigner.parentVersion)
            {
                // Counts below 100 do nothing. The flag then blocks repeats until BatchBuildStub
                // clears it, so calls with 150 then 200 log and store only 150.
                if (attemptCount >= 100U)
                {
                    DiskDesigner.parentVersion = true;
                    propStoreLength = (int)attemptCount;
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(478), DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(499), attemptCount), false);
                }
            }
        }
        internal static void BatchBuildStub()
        {
            if (DiskDesigner.parentVersion)
            {
                DiskDesigner.parentVersion = false;
            }
        }
        /// <summary>
        /// Because this is async void, callers cannot await it, and releasesData stays null until
        /// the fetch finishes.
        /// </summary>
        internal static async void FindSelection()
        {
            ReleasesDataCollection releases = await new EmulatorTree().BatchBuildStub(true, NetworkScope.parentVersion);
            releasesData = releases;
        }
    }
}

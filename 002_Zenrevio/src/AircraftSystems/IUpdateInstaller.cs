/*
 * Update installer contract: initialize, install a ReleaseAsset, clean up, or try an install from
 * ReleasesData.
 */
namespace AircraftSystems
{
    using CyvoTor;

    internal interface IUpdateInstaller
    {
        void Initialize();
        void Install(ReleaseAsset p0);
        void Cleanup();
        bool TryInstall(ReleasesData p0, string p1);
    }
}

/*
 * Declares Initialize, Shutdown, HandleUpdate taking UpdateProgress, and a bool CheckRelease
 * taking ReleasesData and a string.
 */
using CyvoTor;

namespace Aircraft_Systems
{
    internal interface IUpdateHandler
    {
        void Initialize();

        void HandleUpdate(UpdateProgress p0);

        void Shutdown();

        bool CheckRelease(ReleasesData p0, string p1);
    }
}

/*
 * Plugin lifecycle: initialize, configure with settings, shut down, and check release data against
 * a string.
 */
using CyvoTor;
using ZenreVio;

namespace AircraftSystems
{
	internal interface IPluginHost
	{
		void Initialize();

		void Configure(PluginSettings p0);

		void Shutdown();

		bool TryValidateRelease(ReleasesData p0, string p1);
	}
}

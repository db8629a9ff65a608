/*
 * A service that is started and stopped, applies a view and checks release data.
 */
using CyvoTor;

namespace Interop
{
	internal interface IUpdateService
	{
		void Start();

		void Apply(IUpdateView view);

		void Stop();

		bool CheckRelease(ReleasesData data, string simVersion);
	}
}

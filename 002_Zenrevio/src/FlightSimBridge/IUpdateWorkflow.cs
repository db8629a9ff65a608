/*
 * Update lifecycle: start, apply a plan, stop, and match releases by name.
 */
namespace FlightSimBridge;

using CyvoTor;

internal interface IUpdateWorkflow
{
  void Start();
  void Apply(UpdatePlan plan);
  void Stop();
  bool Matches( ReleasesData releases, string releasesName );
}

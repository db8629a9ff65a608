/*
 * Contract for a controller that can be reset, given a LampColor with text, refreshed, and asked
 * whether it is enabled.
 */
namespace AircraftSystems
{
    internal interface IAircraftController2
    {
        void Reset();
        void Apply(LampColor p0, string p1, bool p2 = false);
        void Refresh(bool p0 = false);

        bool IsEnabled { get; }
    }
}

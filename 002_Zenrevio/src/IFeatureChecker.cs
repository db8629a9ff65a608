/*
 * Contract answering whether a given FeatureFlags feature is available.
 */
using AlteLin;
using FlightSimInterop;
public interface IFeatureChecker
{
    bool IsFeatureAvailable(FeatureFlags feature);
}

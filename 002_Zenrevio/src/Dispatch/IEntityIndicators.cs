/*
 * Extends IDeviceProvider with per-entity lookup of a nullable index and with setters for
 * indicators, flags and values, each keyed by GlobalEntityId.
 */
using System;
using BeldaLor;
using CyvoTor;

namespace Dispatch
{
    public interface IEntityIndicators : IDeviceProvider
    {
        Nullable<Int32> GetIndex(GlobalEntityId entityId);
        void SetIndicator(GlobalEntityId entityId, IndicatorState state);

        void SetFlag(GlobalEntityId entityId, Boolean value);

        void SetValue(GlobalEntityId entityId, Double value);
        void SetIndicator(GlobalEntityId entityId, Double value);
        void SetFlags(GlobalEntityId entityId, Boolean first, Boolean second);
    }
}

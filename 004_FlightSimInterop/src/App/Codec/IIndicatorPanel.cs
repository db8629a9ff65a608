/*
 * Extends the panel view with per-entity reads and writes keyed by GlobalEntityId: indicator
 * states, switches, gauges, levels and indicator pairs.
 */
using BeldaLor;
using CyvoTor;

namespace App.Codec
{
    internal interface IIndicatorPanel : IPanelView
    {
        /// <summary>
        /// Returns a nullable int, so callers must handle a null result.
        /// </summary>
        int? GetValue(GlobalEntityId id);
        void SetIndicatorState(GlobalEntityId id, IndicatorState state);
        void SetSwitch(GlobalEntityId id, bool value);
        void SetGauge(GlobalEntityId id, double value);
        void SetLevel(GlobalEntityId id, double value);
        void SetIndicatorPair(GlobalEntityId id, bool first, bool second);
    }
}

// The half of PowerComponent that is in no source file: written from its callers (the valves of
// WingAntiIceSystem, EngineAntiIce and BleedAirComponents) and its twin CyvoTor.Valve, whose
// constructors take the same arguments less the failure's entity and ATA chapter.
using AlteLin;
using IndicatorKey = global::INamedEntity;

namespace Electrical
{
    public partial class PowerComponent
    {
        private bool _lightWhenOpen;

        /// <summary>Whether the bus that the component reads is under 18 V (set by OnClose).</summary>
        public bool LowVoltage { get; private set; }

        /// <summary>An engine in EngineRegistry counts only while AC power is up when this is set.</summary>
        public bool RequiresAcPower;

        /// <summary>
        /// The component under its panel input, on owner, fed through the groups feeds. Its failure
        /// (failureEntity, ATA chapter failureAta, failureTitle, failureSide) is attached to it; with a light name its
        /// light (entity lightEntity, powered from lightPower) is lit while the component's on
        /// state is lightWhenOpen. indicatorIndex is its indicator index (negative: none).
        /// </summary>
        public PowerComponent(string name, IndicatorKey input, BeldaLor.GlobalEntityId failureEntity, CyvoTor.ATA failureAta, Element owner, string lightName, BeldaLor.GlobalEntityId lightEntity, Element lightPower, bool lightWhenOpen, int indicatorIndex, string failureTitle, string failureSide, params Element[][] feeds)
            : base(null, feeds)
        {
            Name = name;
            _owner = owner;
            _indicatorIndex = indicatorIndex;
            NotifyAnnotation(new NetworkElement(name + " failure", failureEntity, failureAta, null, failureTitle, failureSide));
            if (lightName != null)
            {
                _lightWhenOpen = lightWhenOpen;
                _lamp = new IndicatorLamp(lightName, lightEntity, ElementCategory.Overhead, lightPower, GetLampState);
            }
        }

        private CyvoTor.IndicatorState GetLampState()
        {
            return IsOn == _lightWhenOpen ? CyvoTor.IndicatorState.NORMAL : CyvoTor.IndicatorState.OFF;
        }
    }

    /// <summary>What feeds a PowerComponent (its Source): an engine, with its index and model, or
    /// another source. No file builds one or feeds its reading.</summary>
    public class SourceKind
    {
        public bool IsEngine;
        public int Index;
        public BeldaLor.ZenrevioModel Model;

        public int GetIndex()
        {
            return Index;
        }

        /// <summary>Puts the source's reading into value; false (value left as it is) while it gives none,
        /// and no file feeds one.</summary>
        public bool Evaluate(ref double value)
        {
            return false;
        }
    }

    /// <summary>The components fed by an engine, which PowerComponent searches for the selected
    /// one. No file registers any.</summary>
    public static class EngineRegistry
    {
        public static readonly System.Collections.Generic.List<PowerComponent> Engines = new System.Collections.Generic.List<PowerComponent>();
    }

    /// <summary>The positions of the engine EEC switch that PowerComponent compares its indicator
    /// index with.</summary>
    public static class GalberiaEnums1
    {
        public enum EiEngEecSwitch
        {
            EEC_OFF
        }
    }
}

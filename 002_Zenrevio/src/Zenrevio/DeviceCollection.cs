/*
 * Models one temperature zone. A 0..255 analog selector maps to a selected temperature. Each state
 * pass moves the duct and cabin temperatures toward an incoming duct temperature, or, when there
 * is none, drifts the cabin temperature toward 37.
 */
using CyvoTor;

namespace ZenreVio
{
    internal sealed class DeviceCollection : Element
    {
        [SDKBinding("temperature", "The current temperature in the zone", isReadOnly = true)]
        public double cabTemp { get; private set; }

        [SDKBinding("selected_temperature", "The selected temperature in the zone")]
        public double selectedTemperature
        {
            get
            {
                // Maps 0 to 18, 128 to about 24.02 and 255 to 30.
                return 18.0 + 12 * this.selector.getValue() / 255d;
            }
        }

        private AnalogElement selector;
        /// <summary>
        /// Written by PathInfo.SortAssembly; null means no unit is feeding this zone, which
        /// switches processState to the drift branch.
        /// </summary>
        public double? ductInputTemp = null;
        public double ductTemp;

        public DeviceCollection(string parentVersion, ObdeTro.GlobalEntityEnum propStoreLength, ObdeTro.GlobalEntityEnum keywordsMap, ISwitch dataAvailable) : base()
        {
            this.selector = new AnalogElement(ComponentInfo.DisableDisk(parentVersion, NetworkConverter.AttachTemplate(90308)), BeldaLor.Domain.Pneumatic, StubDesigner.DisableDisk(propStoreLength), 0, 255, true, (AnalogElement.encoderDelegate)null);
            // The selector starts at 128, about 24.02, close to the starting temperatures of 24.
            this.selector.setValue(128, false);
            new Indicator(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(169596), parentVersion), NetworkConverter.AttachTemplate(169617), StubDesigner.DisableDisk(keywordsMap), BeldaLor.Domain.Pneumatic, new Indicator.calculateState(() => IndicatorState.BRIGHT), TemplateStack.SearchDomain(warningGroupEnum.AIR_COND));
            ductTemp = cabTemp = 24.0;
        }

        public override void processState()
        {
            if(ductInputTemp != null)
            {
                // Fixed per-pass blends that ignore elapsed: the duct closes 10% of the gap each
                // pass and the cabin 0.1%.
                ductTemp = ductTemp * 0.9 + ductInputTemp.Value * 0.1;
                cabTemp = cabTemp * 0.999 + ductInputTemp.Value * 0.001;
            } else
            {
                if (cabTemp < 37)
                {
                    // The rate factor 37/cabTemp − 1 shrinks to zero at 37. At 24 it is about
                    // 0.542, so the cabin rises about 0.0054 per unit of elapsed.
                    cabTemp += (-1d + 37d / cabTemp) * elapsed * 0.010d;
                }
            }
        }
    }
}

/*
 * Base for switch-controlled hydraulic pumps that feed a target system and drive a low-pressure
 * light. processSupply delivers CloseView() only while ProcessDirectory() holds (switch at 1 by
 * default). It also updates a latched low-pressure flag, which LowPressureState shows unless
 * IncreaseQueue() returns true.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    internal abstract class IconConverter : ImageInfo
    {
        private bool lowPressure;

        protected Switch inputSwitch;

        protected Indicator lowPressureIndicator;

        private int side;

        public IconConverter(string name, GlobalEntityEnum switchEntity, GlobalEntityEnum lightEntity, Element system, int pumpSide, Element dimSector) : base(name, system)
        {
            side = pumpSide;
            string[] switchPositions = AddinStack.DisableDisk(2);
            switchPositions[0] = NetworkConverter.AttachTemplate(20761);
            switchPositions[1] = NetworkConverter.AttachTemplate(20768);
            inputSwitch = new Switch(name, StubDesigner.DisableDisk(switchEntity), Domain.Hydraulic, switchPositions);
            // Quick-start options set the switch: HOT_START to position 0, REAL_WORLD to 1.
            Quickstart.bind(Quickstart.QuickStartOptionEnum.HOT_START, inputSwitch, 0);
            Quickstart.bind(Quickstart.QuickStartOptionEnum.REAL_WORLD, inputSwitch, 1);
            lowPressureIndicator = new Indicator(ComponentInfo.DisableDisk(name, NetworkConverter.AttachTemplate(100990)), NetworkConverter.AttachTemplate(100997), StubDesigner.DisableDisk(lightEntity), Domain.Hydraulic, dimSector, new Indicator.calculateState(LowPressureState), TemplateStack.SearchDomain(warningGroupEnum.HYD));
        }

        /// <summary>
        /// By default the light's suppression asks PathTree.EditClient.fire.QuoteImage for this
        /// pump's side; subclasses may override it.
        /// </summary>
        protected virtual bool IncreaseQueue()
        {
            return PathTree.EditClient.fire.QuoteImage(side);
        }

        public override void processSupply()
        {
            double num = 0.0;
            if (ProcessDirectory())
            {
                num = CloseView();
            }
            // Hysteresis: low pressure sets below 1300 and clears above 1600; a supply of 1450
            // keeps whatever state it had.
            if (lowPressure && num > 1600.0)
            {
                lowPressure = false;
            }
            if (!lowPressure && num < 1300.0)
            {
                lowPressure = true;
            }
            el.incSupply(num);
        }

        protected override bool ProcessDirectory()
        {
            return inputSwitch.getState() == 1;
        }

        private IndicatorState LowPressureState()
        {
            if (lowPressure && !IncreaseQueue())
            {
                return IndicatorState.BRIGHT;
            }


            return IndicatorState.OFF;
        }
    }
}

/*
 * Base for cockpit panels available only while the display form's ClassicVisible is true.
 */
namespace Gauges
{
    abstract class PoweredGaugeBase : CockpitPanelBase
    {
        protected PoweredGaugeBase()
        {
        }

        public override bool IsAvailable()
        {
            return DisplayForm.instance.ClassicVisible;
        }
    }
}

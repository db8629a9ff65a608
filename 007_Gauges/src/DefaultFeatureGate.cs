/*
 * Enables this EfisPanel only while the shared DisplayForm instance reports ClassicVisible.
 */
namespace Gauges
{
    internal sealed class DefaultFeatureGate : EfisPanel
    {
        public DefaultFeatureGate() : base(false, false, true)
        {
        }

        public override bool IsEnabled()
        {
            // Read per call, so it follows later flag changes.
            return DisplayForm.instance.ClassicVisible;
        }
    }
}

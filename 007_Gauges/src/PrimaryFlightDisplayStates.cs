/*
 * Two sealed PrimaryFlightDisplay variants whose only difference is passing true or false to the
 * base constructor.
 */
namespace Gauges
{
    internal sealed class EnabledState : PrimaryFlightDisplay
    {
        public EnabledState() : base(true)
        {
        }
    }

    internal sealed class DisabledState : PrimaryFlightDisplay
    {
        public DisabledState() : base(false)
        {
        }
    }
}

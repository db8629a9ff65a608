/*
 * An element with a two-value toggle state that is shown as display text and linked to a parent
 * element and a battery. The constructor registers the element with the battery through SetBus.
 * IsEnabled returns true only while IsActive is false.
 */
using System.Windows.Forms;

namespace AlteLin
{
    partial class ToggleIndicator : Element
    {
        protected Element Parent;
        private Battery _battery;

        [DisplayText]
        public ToggleState State;

        internal ToggleIndicator(string name, Element parent, Battery battery, StateCondition condition)
            : base(name)
        {
            // When the condition is null the assignment is skipped, so _condition stays null.
            if (condition != null)
            {
                _condition = condition;
            }
            Parent = parent;
            _battery = battery;
            // _battery must not be null here; passing a null battery throws before SetBus is
            // reached.
            _battery.SetBus(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool IsEnabled()
        {
            return !IsActive;
        }

        public enum ToggleState : int
        {
            Transfer = 0x00,
            CHARGE = 0x01,
        }

        public delegate bool StateCondition();

        private StateCondition _condition;

    }
}

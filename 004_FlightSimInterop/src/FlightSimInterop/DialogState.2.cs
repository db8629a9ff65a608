/*
 * Groups a label, two buttons and a set of controls into one value, all four assigned together by
 * the constructor.
 */
using System.Windows.Forms;

namespace FlightSimInterop
{
    internal struct DialogState
    {
        public string Label;

        public Control[] Controls;

        public Button PrimaryButton;

        public Button SecondaryButton;

        public DialogState(string label, Button primaryButton, Button secondaryButton, Control[] controls)
        {
            this.PrimaryButton = primaryButton;
            this.Label = label;
            this.SecondaryButton = secondaryButton;
            // The array reference is stored as passed, so copies of this struct share the same
            // array and controls.
            this.Controls = controls;
        }
    }
}

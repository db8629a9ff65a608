/*
 * Groups a dialog caption, a primary and a secondary button, and an array of controls into one
 * value that can be passed around as a unit.
 */
using System.Windows.Forms;

namespace FlightSimInterop
{
    internal struct DialogState
    {

        public string Caption;
        /// <summary>
        /// Because this is a struct, copying it shares this array and its controls rather than
        /// duplicating them.
        /// </summary>
        public Control[] Controls;
        public Button PrimaryButton;
        public Button SecondaryButton;

        public DialogState(string caption, Button primaryButton, Button secondaryButton, Control[] controls)
        {

            PrimaryButton = primaryButton;
            Caption = caption;
            SecondaryButton = secondaryButton;
            Controls = controls;
        }
    }


}

/*
 * Groups a dialog's caption, two buttons and its controls into one value, set together by the
 * constructor.
 */
using System.Windows.Forms;

namespace App.Diagnostics
{
    internal struct DialogState
    {
        public string Caption;

        /// <summary>
        /// Copies of this struct share the same array, so changing an element shows in every copy.
        /// </summary>
        public Control[] Controls;

        public Button PrimaryButton;

        public Button SecondaryButton;

        public DialogState(string caption, Button primaryButton, Button secondaryButton, Control[] controls)
        {
            this.PrimaryButton = primaryButton;
            this.Caption = caption;
            this.SecondaryButton = secondaryButton;
            this.Controls = controls;
        }
    }
}

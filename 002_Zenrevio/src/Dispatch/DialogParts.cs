/*
 * Bundles a dialog's text, two buttons and a control array into one value type, filled in by a
 * single constructor.
 */
using System;

namespace Dispatch
{
    public struct DialogParts
    {
        public string Text;
        public System.Windows.Forms.Control[] Controls;
        public System.Windows.Forms.Button FirstButton;
        public System.Windows.Forms.Button SecondButton;

        /// <summary>
        /// Stores each argument unchecked, so nulls pass through; the array is kept by reference,
        /// not copied.
        /// </summary>
        public DialogParts(
            String text,
            System.Windows.Forms.Button firstButton,
            System.Windows.Forms.Button secondButton,
            System.Windows.Forms.Control[] controls)
        {
            FirstButton = firstButton;
            Text = text;
            SecondButton = secondButton;
            Controls = controls;
        }
    }
}

/*
 * Holds a caption, a primary and a secondary Windows Forms button, and related controls together
 * as one value.
 */
using System.Windows.Forms;

namespace AircraftSystems {
    public struct ButtonGroup {
        public string Caption;

        public Control[] Controls;

        public Button PrimaryButton;

        public Button SecondaryButton;

        /// <summary>
        /// Stores each argument as given, without null checks.
        /// </summary>
        public ButtonGroup(string caption, Button primaryButton, Button secondaryButton, Control[] controls) {
            PrimaryButton = primaryButton;
            Caption = caption;
            SecondaryButton = secondaryButton;
            Controls = controls;
        }
    }
}

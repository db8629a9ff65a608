/*
 * Groups a caption, two buttons and a control array into one value; copies of it share the same
 * control and button objects.
 */
namespace Aircraft_Systems
{
    using System.Windows.Forms;

    internal struct NavigationState
    {
        public string Caption;
        public Control[] Controls;
        public Button PrimaryButton;
        public Button SecondaryButton;

        /// <summary>
        /// Arguments are stored as given, with no null checks, so any field may be null.
        /// </summary>
        public NavigationState(string caption, Button primaryButton, Button secondaryButton, Control[] controls)
        {
            PrimaryButton = primaryButton;
            Caption = caption;
            SecondaryButton = secondaryButton;
            Controls = controls;
        }
    }
}

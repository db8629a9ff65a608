/*
 * Groups a panel's title, its two buttons and its other WinForms controls into one value, set
 * through a single constructor.
 */
using System.Windows.Forms;

namespace AircraftSystems
{
    public struct PanelDefinition
    {
        public string Title;
        /// <summary>
        /// Only the array reference is stored, so every copy of this struct shares the same array.
        /// </summary>
        public Control[] Controls;

        public Button PrimaryButton, SecondaryButton;

        public PanelDefinition(string title, Button primaryButton, Button secondaryButton, Control[] controls)
        {
            PrimaryButton = primaryButton;
            Title = title;
            SecondaryButton = secondaryButton;
            Controls = controls;
        }
    }
}

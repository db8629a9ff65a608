/*
 * Shows a trackbar for brightness, starting at the value passed in, and copies each change of its
 * value into a static field of EhidServerConfig.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlteLin
{
    public partial class BrightnessForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button okButton;
        private Button cancelButton;
        private Label brightnessLabel;
        internal TrackBar brightnessTrackBar;

        public BrightnessForm(int c)
        {
            InitializeComponent();
            // TrackBar throws ArgumentOutOfRangeException if c lies outside the Minimum to Maximum
            // range set up in InitializeComponent.
            brightnessTrackBar.Value = c;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void brightnessTrackBar_ValueChanged(object c, EventArgs d)
        {
            EhidServerConfig._zVxTlOdl1A7OkYZ6IJ7s0yLtBOf = brightnessTrackBar.Value;
        }
    }
}

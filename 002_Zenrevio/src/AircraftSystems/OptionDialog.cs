/*
 * A Windows Forms dialog with one public check box that callers can set through the constructor
 * and read afterwards; its setup and disposal both call handlers fetched from Module1.Invoke by
 * number and cast to the private delegate types.
 */
using System.Windows.Forms;

namespace AircraftSystems
{
    public class OptionDialog : Form
    {
        public OptionDialog(bool c)
        {
            InitializeComponent();
            // This must run after InitializeComponent so that the handler has created
            // OptionCheckBox before it is set.
            OptionCheckBox.Checked = c;
        }

        protected override void Dispose(bool c)
        {
            try
            {
                ((DisposeHandler)Module1.Invoke.Invoke(4721)).Invoke(this, c);
            }
            catch
            {
                throw;
            }
        }

        private void InitializeComponent()
        {
            try
            {
                ((InitializeHandler)Module1.Invoke.Invoke(4722)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button firstButton;

        private System.Windows.Forms.Button secondButton;

        public System.Windows.Forms.CheckBox OptionCheckBox;

        /// <summary>
        /// The handler takes the dialog as a parameter because it is obtained from Module1 rather
        /// than bound to this instance.
        /// </summary>
        private delegate void DisposeHandler(OptionDialog dialog, bool disposing);

        private delegate void InitializeHandler(OptionDialog dialog);
    }
}

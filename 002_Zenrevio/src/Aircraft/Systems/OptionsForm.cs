/*
 * A Windows Forms dialog whose public check box starts in the state passed to the constructor,
 * with setup and disposal carried out by delegates obtained from Module1.Invoke.
 */
namespace Aircraft_Systems {
    using System.Windows.Forms;

    public class OptionsForm : Form {

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button okButton;

        private System.Windows.Forms.Button cancelButton;

        public System.Windows.Forms.CheckBox OptionCheckBox;

        public OptionsForm(bool isChecked) {
            InitializeComponent();
            // Set only after InitializeComponent has run, so the caller's value is applied once
            // setup is done.
            OptionCheckBox.Checked = isChecked;
        }

        protected override void Dispose(bool disposing) {
            try {
                ((DisposeInvoker)(Module1.Invoke.Invoke(4938))).Invoke(this, disposing);
            }
            catch { throw; }
        }

        private void InitializeComponent() {
            try {
                ((InitializeInvoker)(Module1.Invoke.Invoke(4939))).Invoke(this);
            }
            catch { throw; }
        }

        /// <summary>
        /// Each object returned by Module1.Invoke.Invoke is cast to one of these delegate types, so
        /// if it does not match, the cast throws at runtime.
        /// </summary>
        private delegate void DisposeInvoker(OptionsForm form, bool disposing);

        private delegate void InitializeInvoker(OptionsForm form);
    }
}

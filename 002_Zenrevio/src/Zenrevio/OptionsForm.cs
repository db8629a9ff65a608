/*
 * Options dialog whose two public check boxes start from the constructor arguments; setup and
 * disposal are handed to delegates fetched from Module1.Invoke by number and cast to matching
 * handler types.
 */
using System.Windows.Forms;

namespace ZenreVio {
    public class OptionsForm : Form {
        private System.ComponentModel.IContainer components;
        private Button button1;
        private Button button2;
        public CheckBox FirstCheckBox;
        public CheckBox SecondCheckBox;

        public OptionsForm(bool c, bool d) {
            InitializeComponent();
            FirstCheckBox.Checked = c;
            SecondCheckBox.Checked = d;
        }

        delegate void DisposeHandler(OptionsForm p0, bool p1);
        protected override void Dispose(bool c) {
            // The catch rethrows unchanged, so any exception from the lookup, the cast or the
            // handler reaches the caller.
            try {
                ((DisposeHandler)Module1.Invoke.Invoke(5814))(this, c);
            } catch {
                throw;
            }
        }
        delegate void InitializeHandler(OptionsForm p0);
        private void InitializeComponent() {
            try {
                ((InitializeHandler)Module1.Invoke.Invoke(5815))(this);
            } catch {
                throw;
            }
        }
    }
}

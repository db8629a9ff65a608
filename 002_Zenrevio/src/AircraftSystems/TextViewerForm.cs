/*
 * Form that shows the given lines in a text box; setup and disposal are done by delegates fetched
 * from Module1.Invoke by key.
 */
using System.Windows.Forms;

namespace AircraftSystems {
    public class TextViewerForm : Form {
        private System.ComponentModel.IContainer components;
        private Button button1;
        private Button button2;
        private GroupBox groupBox1;
        private Label label1;
        internal TextBox linesTextBox;
        public TextViewerForm(string[] lines) {
            InitializeComponent();
            // Must come after InitializeComponent, which has to create linesTextBox, or the
            // assignment hits a null field.
            linesTextBox.Lines = lines;
        }
        protected override void Dispose(bool disposing) {
            try {
                ((DisposeHandler)Module1.Invoke.Invoke(6013)).Invoke(this, disposing);
            }
            catch { throw; }
        }
        private void InitializeComponent() {
            try {
                ((InitializeHandler)Module1.Invoke.Invoke(6014)).Invoke(this);
            } catch { throw; }
        }
        private delegate void DisposeHandler(TextViewerForm form, bool disposing);
        private delegate void InitializeHandler(TextViewerForm form);
    }
}

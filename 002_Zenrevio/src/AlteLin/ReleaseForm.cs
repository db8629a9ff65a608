using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AlteLin
{
    public class ReleaseForm : Form
    {
        readonly String downloadLink;
        private IContainer components;
        private Button okButton;
        private Label messageLabel;
        private PictureBox logoPictureBox;
        
        /// <summary>
        /// The link is stored before InitializeComponent runs, so any setup that reads it sees the
        /// value.
        /// </summary>
        public ReleaseForm(string downloadLink)
        {
            this.downloadLink = downloadLink;
            this.InitializeComponent();
        }
        private delegate void ClickHandler(ReleaseForm p0, object p1, EventArgs p2);
        /// <summary>
        /// The click handler receives this form along with the sender and arguments, since the
        /// delegate at index 3 is static.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            try
            {
                ((ClickHandler)Module1.Invoke.Invoke(3))(this, sender, e);
            }
            catch
            {
                throw;
            }
        }

        private delegate void DisposeHandler(ReleaseForm p0, bool p1);
        /// <summary>
        /// The disposing flag is passed through unchanged to the delegate at index 4.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                ((DisposeHandler)Module1.Invoke.Invoke(4))(this, disposing);
            }
            catch
            {
                throw;
            }
        }

        private delegate void InitializeHandler(ReleaseForm p0);
        private void InitializeComponent()
        {
            try
            {
                ((InitializeHandler)Module1.Invoke.Invoke(5))(this);
            }
            catch
            {
                throw;
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenreVio
{
    public sealed class ContextList : Form
    {
        private readonly string _licenseText;
        private IContainer components;

        #region Initialization
        public ContextList(string licenseText)
        {
            _licenseText = licenseText;
            InitializeComponent();
        }
        #endregion

        #region Methods
        private void ContextList_Load(object sender, EventArgs e)
        {
            string licenseText = string.Empty;
            licenseText = _licenseText;

            // Each newline adds 13 pixels, matching the label's 13-pixel line. For example, 10
            // newlines give 360 + 130 = 490.
            Height = 360 + licenseText.Count(x => x == '\n') * 13;
            content.Text = $@"{ObdeTro.ProtocolData.FullProductName}
            © 2019 Example Software
            {Environment.NewLine}
            License agreement :
            {licenseText}";
        }
        /// <summary>
        /// Disposes designer components only on explicit disposal, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ContextList));
            button1 = new Button();
            content = new Label();
            pictureBox1 = new PictureBox();
            ((ISupportInitialize)pictureBox1).BeginInit();
            this.SuspendLayout();
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.DialogResult = DialogResult.OK;
            button1.Location = new Point(307, 309);
            button1.Margin = new Padding(2);
            button1.Name = "Buttonquit";
            button1.Size = new Size(96, 25);
            button1.TabIndex = 0;
            button1.Text = "Close";
            button1.UseVisualStyleBackColor = true;
            content.AutoSize = true;
            content.Location = new Point(11, 60);
            content.Margin = new Padding(2, 0, 2, 0);
            content.Name = "labelAbout";
            content.Size = new Size(0, 13);
            content.TabIndex = 1;
            pictureBox1.ImageLocation = "https://vendor.example/Img/logo.png";
            pictureBox1.InitialImage = Properties.Resources.logo;
            pictureBox1.Location = new Point(11, 12);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(206, 33);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 2;
            pictureBox1.TabStop = false;
            AcceptButton = button1;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            ClientSize = new Size(412, 344);
            this.Controls.Add(pictureBox1);
            this.Controls.Add(content);
            this.Controls.Add(button1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Credits";
            ShowIcon = false;
            SizeGripStyle = SizeGripStyle.Hide;
            Text = "Credits";
            Load += new EventHandler(ContextList_Load);
            ((ISupportInitialize)pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        private Button button1;
        private Label content;
        private PictureBox pictureBox1;
        #endregion
    }
}

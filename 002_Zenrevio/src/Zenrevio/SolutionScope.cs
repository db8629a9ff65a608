/*
 * Dialog that shows a given text read-only and asks the user to confirm. The text is placed in the
 * rich text box when the form loads. The confirm button returns DialogResult.Yes and stays
 * disabled until the check box is ticked, while the cancel button returns DialogResult.Cancel.
 * Clicking a link in the text opens it with Process.Start.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using BeldaLor;

namespace ZenreVio
{
    public sealed class SolutionScope : Form
    {
        public SolutionScope(string parentVersion)
        {
            this.parentVersion = parentVersion;
            CheckActivator();
        }

        private void AddMenu(object parentVersion, EventArgs propStoreLength)
        {
            // The text and the disabled maximize and minimize boxes are applied on Load, after
            // CheckActivator has built the controls in the constructor.
            keywordsMap.Text = this.parentVersion;

            MaximizeBox = false;
            MinimizeBox = false;
        }

        private void SearchConnection(object parentVersion, EventArgs propStoreLength)
        {
            // Unticking the box disables confirm again, so it is enabled only while the box is
            // ticked.
            activePath.Enabled = parentNames.Checked;
        }

        private void LoadMethod(object parentVersion, LinkClickedEventArgs propStoreLength)
        {
            // The link text is passed as is to Process.Start, which opens it with whatever the
            // system associates with it.
            Process.Start(propStoreLength.LinkText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the component container is disposed here; the controls are disposed by the
                // base Form because they sit in Controls.
                if (propStoreLength != null)
                {
                    propStoreLength.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void CheckActivator()
        {
            new ComponentResourceManager(typeof(SolutionScope));
            keywordsMap = new RichTextBox();
            dataAvailable = new Label();
            activePath = new Button();
            managerLength = new Button();
            parentNames = new CheckBox();
            // Layout is suspended while the controls are set up and resumed at the end, so
            // positions are computed once.
            SuspendLayout();
            keywordsMap.Location = new Point(22, 35);
            keywordsMap.Name = NetworkConverter.AttachTemplate(11623);
            keywordsMap.ReadOnly = true;
            keywordsMap.Size = new Size(413, 349);
            keywordsMap.TabIndex = 0;
            keywordsMap.Text = "";
            keywordsMap.LinkClicked += LoadMethod;
            dataAvailable.AutoSize = true;
            dataAvailable.Location = new Point(18, 13);
            dataAvailable.Name = NetworkConverter.AttachTemplate(2817);
            dataAvailable.Size = new Size(309, 13);
            dataAvailable.TabIndex = 1;
            dataAvailable.Text = NetworkConverter.AttachTemplate(11638);
            // Confirm starts disabled; SearchConnection enables it when the check box becomes
            // checked.
            activePath.DialogResult = DialogResult.Yes;
            activePath.Enabled = false;
            activePath.Location = new Point(279, 416);
            activePath.Name = NetworkConverter.AttachTemplate(11765);
            activePath.Size = new Size(75, 23);
            activePath.TabIndex = 2;
            activePath.Text = NetworkConverter.AttachTemplate(11784);
            activePath.UseVisualStyleBackColor = true;
            // Turning CausesValidation off lets Cancel close the form without running validation
            // on the focused control.
            managerLength.CausesValidation = false;
            managerLength.DialogResult = DialogResult.Cancel;
            managerLength.Location = new Point(360, 416);
            managerLength.Name = NetworkConverter.AttachTemplate(6915);
            managerLength.Size = new Size(75, 23);
            managerLength.TabIndex = 3;
            managerLength.Text = NetworkConverter.AttachTemplate(685);
            managerLength.UseVisualStyleBackColor = true;
            parentNames.AutoSize = true;
            parentNames.Location = new Point(22, 395);
            parentNames.Name = NetworkConverter.AttachTemplate(11799);
            parentNames.Size = new Size(254, 17);
            parentNames.TabIndex = 1;
            parentNames.Text = NetworkConverter.AttachTemplate(11830);
            parentNames.UseVisualStyleBackColor = true;
            parentNames.CheckedChanged += SearchConnection;
            // Enter maps to confirm, but a disabled button does not respond, so Enter does nothing
            // until the box is ticked.
            AcceptButton = activePath;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(442, 446);
            Controls.Add(parentNames);
            Controls.Add(managerLength);
            Controls.Add(activePath);
            Controls.Add(dataAvailable);
            Controls.Add(keywordsMap);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = DiskOptions.MainIcon;
            Name = NetworkConverter.AttachTemplate(11927);
            SizeGripStyle = SizeGripStyle.Hide;
            Text = NetworkConverter.AttachTemplate(11927);
            Load += AddMenu;
            ResumeLayout(false);
            PerformLayout();
        }

        private readonly string parentVersion;
        private IContainer propStoreLength;
        private RichTextBox keywordsMap;
        private Label dataAvailable;
        private Button activePath;
        private Button managerLength;
        private CheckBox parentNames;
    }
}

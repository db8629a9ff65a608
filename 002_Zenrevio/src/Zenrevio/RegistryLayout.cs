/*
 * Shows a dialog where the user either types a product key and a subscription key or picks the
 * evaluation option, and exposes the result through three properties. RegisterReference builds the
 * controls and wires every text and radio change to OrderMenuItem, which keeps the key boxes and
 * the OK button in step with the choice. Clicking OK runs BatchBuildMethod, which copies the
 * trimmed keys, or empty strings, into the properties and closes the form. The OK and Cancel
 * buttons also carry DialogResult values, so a caller using ShowDialog can tell which one closed
 * it.
 */
namespace ZenreVio
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public sealed partial class RegistryLayout : Form
    {
        /// <summary>
        /// When true, the evaluation radio button is hidden on Load, which leaves key entry as the
        /// only choice.
        /// </summary>
        private readonly bool parentVersion;
        /// <summary>
        /// Backing field of ProductKey; it stays null until OK is clicked, so a cancelled dialog
        /// leaves it null.
        /// </summary>
        private string propStoreLength;
        /// <summary>
        /// Backing field of SubscriptionKey; OK overwrites any value a caller assigned beforehand.
        /// </summary>
        private string keywordsMap;
        /// <summary>
        /// Backing field of UseEvaluationVersion; OK also overwrites it, from the evaluation radio
        /// button.
        /// </summary>
        private bool dataAvailable;
        private IContainer activePath;
        /// <summary>
        /// Product key box; while key entry is chosen, its trimmed text must be non-blank for OK to
        /// be enabled.
        /// </summary>
        private TextBox managerLength;
        private Button parentNames;
        private Label generatorAvailable;
        private Button namesAvailable;
        private Button namesInitialized;
        private RadioButton pathDisposed;
        private RadioButton childSession;
        private Label activeMessage;
        /// <summary>
        /// Subscription key box; its content has no effect on whether OK is enabled, so it may be
        /// left empty.
        /// </summary>
        private TextBox messageHandle;

        /// <summary>
        /// The optional argument defaults to false, which keeps the evaluation option visible.
        /// </summary>
        public RegistryLayout(bool parentVersion = false)
        {
            this.parentVersion = parentVersion;
            this.RegisterReference();
        }

        public string ProductKey
        {
            get
            {
                return this.propStoreLength;
            }
            private set
            {
                this.propStoreLength = value;
            }
        }

        public string SubscriptionKey
        {
            get
            {
                return this.keywordsMap;
            }
            set
            {
                this.keywordsMap = value;
            }
        }

        public bool UseEvaluationVersion
        {
            get
            {
                return this.dataAvailable;
            }
            set
            {
                this.dataAvailable = value;
            }
        }

        private void GenerateStream(object parentVersion, EventArgs propStoreLength)
        {
            // Runs on Load, after construction, so the flag passed to the constructor is already
            // set.
            this.childSession.Visible = !this.parentVersion;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        private void BatchBuildMethod(object parentVersion, EventArgs propStoreLength)
        {
            // Both radio buttons have the form as parent, so checking one unchecks the other, and
            // this test is the complement of the one in OrderMenuItem.
            this.UseEvaluationVersion = this.childSession.Checked;
            string productKey;
            // Keys typed before switching to evaluation are dropped: box text "  AB12 " gives
            // "AB12" under key entry and an empty string under evaluation.
            if (!this.UseEvaluationVersion)
            {
                productKey = this.managerLength.Text.Trim();
            }
            else
            {
                productKey = string.Empty;
            }
            this.ProductKey = productKey;
            this.SubscriptionKey = this.UseEvaluationVersion ? string.Empty : this.messageHandle.Text.Trim();
            // Close comes last, after all three properties hold the result.
            this.Close();
        }

        /// <summary>
        /// The key boxes are usable only while key entry is chosen; OK needs the evaluation choice
        /// or a product key.
        /// </summary>
        private void OrderMenuItem()
        {
            bool keyEntry = this.pathDisposed.Checked;
            this.managerLength.Enabled = keyEntry;
            this.messageHandle.Enabled = keyEntry;
            // Example: under key entry a product box holding only spaces trims to length 0 and
            // disables OK; switching to evaluation enables OK whatever the boxes hold.
            this.namesInitialized.Enabled = !keyEntry || this.managerLength.Text.Trim().Length > 0;
        }

        /// <summary>
        /// Each product-box edit re-checks the rule, so OK turns on with the first non-blank
        /// character.
        /// </summary>
        private void NavigateConnection(object parentVersion, EventArgs propStoreLength)
        {
            this.OrderMenuItem();
        }

        /// <summary>
        /// Fires when the key-entry radio button is checked or unchecked.
        /// </summary>
        private void FormatXmlFile(object parentVersion, EventArgs propStoreLength)
        {
            this.OrderMenuItem();
        }

        /// <summary>
        /// Fires when the evaluation radio button is checked or unchecked.
        /// </summary>
        private void EditStream(object parentVersion, EventArgs propStoreLength)
        {
            this.OrderMenuItem();
        }

        /// <summary>
        /// Subscription-box edits also run the rule, although the rule reads only the product box.
        /// </summary>
        private void DisconnectTextFile(object parentVersion, EventArgs propStoreLength)
        {
            this.OrderMenuItem();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal; the base call then disposes the
            // form and its child controls.
            if (disposing)
            {
                if (this.activePath != null)
                {
                    this.activePath.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void RegisterReference()
        {
            new ComponentResourceManager(typeof(RegistryLayout));
            this.generatorAvailable = new Label();
            this.managerLength = new TextBox();
            this.namesAvailable = new Button();
            this.namesInitialized = new Button();
            this.pathDisposed = new RadioButton();
            this.childSession = new RadioButton();
            this.activeMessage = new Label();
            this.messageHandle = new TextBox();
            // Layout stays suspended while the controls are configured and resumes once at the
            // end, instead of after every property change.
            this.SuspendLayout();
            this.generatorAvailable.AutoSize = true;
            // Each label sits three pixels below the top of the text box it names: this one at y
            // 52 (0x34) beside the product box at y 49 (0x31).
            this.generatorAvailable.Location = new Point(9, 0x34);
            this.generatorAvailable.Name = NetworkConverter.AttachTemplate(0xb01);
            this.generatorAvailable.Size = new System.Drawing.Size(0x43, 13);
            this.generatorAvailable.TabIndex = 0;
            this.generatorAvailable.Text = ZenreVio.NetworkConverter.AttachTemplate(0x1ad1);
            this.managerLength.Location = new Point(0x89, 0x31);
            this.managerLength.Name = NetworkConverter.AttachTemplate(0x1aea);
            this.managerLength.Size = new System.Drawing.Size(0xd5, 20);
            this.managerLength.TabIndex = 1;
            this.managerLength.TextChanged += new EventHandler(this.NavigateConnection);
            this.namesAvailable.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            // Cancel skips validation of the other controls and has no Click handler, so
            // cancelling leaves all three properties as they were.
            this.namesAvailable.CausesValidation = false;
            this.namesAvailable.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.namesAvailable.Location = new Point(0x116, 0xbf);
            this.namesAvailable.Name = NetworkConverter.AttachTemplate(0x1b03);
            this.namesAvailable.Size = new System.Drawing.Size(0x4b, 0x17);
            this.namesAvailable.TabIndex = 5;
            this.namesAvailable.Text = ZenreVio.NetworkConverter.AttachTemplate(0x2ad);
            this.namesAvailable.UseVisualStyleBackColor = true;
            this.namesInitialized.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.namesInitialized.DialogResult = System.Windows.Forms.DialogResult.OK;
            // OK starts disabled even though key entry is checked, because the product box starts
            // empty and OrderMenuItem runs only when a control changes.
            this.namesInitialized.Enabled = false;
            this.namesInitialized.Location = new Point(0xc5, 0xbf);
            this.namesInitialized.Name = NetworkConverter.AttachTemplate(0x1b1c);
            this.namesInitialized.Size = new System.Drawing.Size(0x4b, 0x17);
            this.namesInitialized.TabIndex = 4;
            this.namesInitialized.Text = ZenreVio.NetworkConverter.AttachTemplate(0x1b2d);
            this.namesInitialized.UseVisualStyleBackColor = true;
            this.namesInitialized.Click += new EventHandler(this.BatchBuildMethod);
            this.pathDisposed.AutoSize = true;
            // Key entry is the starting choice; the evaluation radio starts unchecked.
            this.pathDisposed.Checked = true;
            this.pathDisposed.Location = new Point(12, 0x15);
            this.pathDisposed.Name = NetworkConverter.AttachTemplate(0x1b32);
            this.pathDisposed.Size = new System.Drawing.Size(173, 0x11);
            // Tab order runs key-entry radio (0), product box (1), subscription box (2),
            // evaluation radio (3), OK (4), Cancel (5); the labels also carry indices but cannot
            // take focus.
            this.pathDisposed.TabIndex = 0;
            this.pathDisposed.TabStop = true;
            this.pathDisposed.Text = ZenreVio.NetworkConverter.AttachTemplate(0x1b4b);
            this.pathDisposed.UseVisualStyleBackColor = true;
            this.pathDisposed.CheckedChanged += new EventHandler(this.FormatXmlFile);
            this.childSession.AutoSize = true;
            this.childSession.Location = new Point(12, 0x84);
            this.childSession.Name = NetworkConverter.AttachTemplate(0x1b8e);
            this.childSession.Size = new System.Drawing.Size(0xbb, 0x11);
            this.childSession.TabIndex = 3;
            this.childSession.Text = ZenreVio.NetworkConverter.AttachTemplate(0x1ba5);
            this.childSession.UseVisualStyleBackColor = true;
            this.childSession.CheckedChanged += new EventHandler(this.EditStream);
            this.activeMessage.AutoSize = true;
            this.activeMessage.Location = new Point(9, 0x53);
            this.activeMessage.Name = NetworkConverter.AttachTemplate(0xc63);
            this.activeMessage.Size = new System.Drawing.Size(0x7c, 13);
            this.activeMessage.TabIndex = 8;
            this.activeMessage.Text = ZenreVio.NetworkConverter.AttachTemplate(0x1bea);
            this.messageHandle.Location = new Point(0x89, 80);
            this.messageHandle.Name = NetworkConverter.AttachTemplate(0x1c1b);
            this.messageHandle.Size = new System.Drawing.Size(0xd5, 20);
            this.messageHandle.TabIndex = 2;
            this.messageHandle.TextChanged += new EventHandler(this.DisconnectTextFile);
            // Enter triggers OK only while OK is enabled, so under key entry with a blank product
            // key Enter does nothing.
            this.AcceptButton = this.namesInitialized;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            // Client area of 358 by 226 pixels; both buttons are anchored bottom-right at y 191
            // (0xbf).
            this.ClientSize = new System.Drawing.Size(0x166, 0xe2);
            this.Controls.Add(this.messageHandle);
            this.Controls.Add(this.activeMessage);
            this.Controls.Add(this.childSession);
            this.Controls.Add(this.pathDisposed);
            this.Controls.Add(this.namesAvailable);
            this.Controls.Add(this.namesInitialized);
            this.Controls.Add(this.managerLength);
            this.Controls.Add(this.generatorAvailable);
            // This fixed border, the hidden size grip and the minimize and maximize boxes removed
            // on Load keep the dialog at one size.
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = DiskOptions.MainIcon;
            this.Name = NetworkConverter.AttachTemplate(0x1c3e);
            this.SizeGripStyle = SizeGripStyle.Hide;
            // The title and the form name both come from the same NetworkConverter.AttachTemplate
            // value.
            this.Text = ZenreVio.NetworkConverter.AttachTemplate(0x1c3e);
            this.Load += new EventHandler(this.GenerateStream);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

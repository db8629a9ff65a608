/*
 * A two-tab dialog that edits two caller-supplied dictionaries in place. On the first tab, picking
 * an AssistantSettings entry with a nonzero propStoreLength splits the strings from
 * FunctionOptions.DetachWindow into those stored for its EnableEditor key in GF46config and the
 * rest. The add and remove buttons move a string between the two boxes and update that list. On
 * the second tab, choosing a string in GF166RadioList stores it as the single value for the
 * selected entry's key in GF166config. Edits reach the dictionaries as they are made, so OK and
 * Cancel only set the dialog result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZenreVio
{
	public sealed class ActivatorLoader : Form
	{
        /// <summary>
        /// Holds the caller's own dictionary, not a copy. Each key is an entry's EnableEditor and
        /// each value is the list of strings chosen for it on the first tab.
        /// </summary>
        public Dictionary<int, List<string>> GF46config;
        /// <summary>
        /// Also the caller's dictionary. It maps an EnableEditor key to the one string picked on
        /// the second tab, and a stored value may be null.
        /// </summary>
        public Dictionary<int, string> GF166config;
        private System.ComponentModel.IContainer components = null;
		private Button button2;
		private Button button1;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private ListBox listBox1;
		private ListBox availableBox;
		private ListBox selectedBox;
		private Button removeButton;
		private Button addButton;
		private TabPage tabPage2;
		private ListBox listBox2;
		private ListBox GF166RadioList;
        public ActivatorLoader(Dictionary<int, List<string>> parentVersion, Dictionary<int, string> propStoreLength)
        {
            GF46config = parentVersion;
            GF166config = propStoreLength;
            // The list boxes are created here, so this call must come before the loops below that
            // fill them.
            InitializeComponent(); // this is the designer function
            // populate the first list
            foreach (AssistantSettings smMap in AssistantSettings.parentVersion.Values.Where(k => k.propStoreLength != 0)) {
                int sl = listBox1.Items.Add(smMap);
            };
            // populate the second list
            foreach(AssistantSettings smMap in AssistantSettings.parentVersion.Values.Where(k => k.keywordsMap != null))
            {
                int sl = listBox2.Items.Add(smMap);
            };
            // populate the radio list
            string[] imgFolderPath = ImageFactory.DetachWindow();
            for(int i = 0; i < imgFolderPath.Length; i++)
            {
                string itm = imgFolderPath[i];
                int sl = GF166RadioList.Items.Add(itm);
            }
        }
        /// <summary>
        /// Both boxes are rebuilt from scratch on each selection change. The selected box gets an
        /// array copy of the stored list, and the available box gets every DetachWindow string not
        /// in it. For example, stored [A] against [A, B, C] shows A as selected and B and C as
        /// available. A null map leaves both boxes empty.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            availableBox.Items.Clear();
            selectedBox.Items.Clear();

            FunctionOptions map = PaneContext.DisableDisk(listBox1.SelectedItem);
            if (map != null)
            {
                var clonedScripted =   // the stored selection, or an empty list
                    GF46config.ContainsKey(map.EnableEditor) ?
                    GF46config[map.EnableEditor].ToArray() : AddinStack.DisableDisk(0);
                selectedBox.Items.AddRange(clonedScripted);
                availableBox.Items.AddRange(
                     FunctionOptions.DetachWindow().Where(itm => !clonedScripted.Contains(itm)).ToArray()
                    );
            }
        }
        /// <summary>
        /// Moves the picked string to the selected box and appends it to the current first-tab
        /// entry's list, creating that list on first use.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            string moduleDict = AssemblyManager.DisableDisk(availableBox.SelectedItem);
            if (moduleDict != null)
            {
                availableBox.Items.Remove(moduleDict);
                int sl = selectedBox.Items.Add(moduleDict);

                FunctionOptions map = PaneContext.DisableDisk(listBox1.SelectedItem);

                if(map != null)
                {
                    if (!GF46config.ContainsKey(map.EnableEditor)) GF46config[map.EnableEditor] = new List<string>();
                    GF46config[map.EnableEditor].Add(moduleDict);
                }
            }
        }
        /// <summary>
        /// Reverses addButton_Click: the string goes back to availableBox and is removed from the
        /// entry's list. A missing key leaves the dictionary untouched.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            string imgFolderPath = AssemblyManager.DisableDisk(selectedBox.SelectedItem);
            if (imgFolderPath != null)
            {
                selectedBox.Items.Remove(imgFolderPath);
                int sl = availableBox.Items.Add(imgFolderPath);

                FunctionOptions map = PaneContext.DisableDisk(listBox1.SelectedItem);
                if (map != null)
                {
                    if (GF46config.ContainsKey(map.EnableEditor)) { bool ret =  GF46config[map.EnableEditor].Remove(imgFolderPath); }
                }
            }
        }

        /// <summary>
        /// docTyp starts as MenuItemDesigner.parentVersion and is replaced only by a non-null
        /// stored value, which is also selected in the radio list. Setting SelectedItem or calling
        /// ClearSelected can raise GF166RadioList_SelectedIndexChanged, which writes back under the
        /// current entry's key.
        /// </summary>
        private void listBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageFactory skc = AddinEditor.DisableDisk(listBox2.SelectedItem);

            string docTyp = MenuItemDesigner.parentVersion;

            if (skc != null)
            {
                if (GF166config.ContainsKey(skc.EnableEditor))
                {
                    if (GF166config[skc.EnableEditor] != null)
                    {
                        docTyp = GF166config[skc.EnableEditor];
                        GF166RadioList.SelectedItem = docTyp;
                    }
                }
            }

            if (docTyp == null)
            {
                GF166RadioList.ClearSelected();
            }
        }
        /// <summary>
        /// Overwrites any earlier value for the selected second-tab entry, whether the selection
        /// was changed by the user or from code.
        /// </summary>
        private void GF166RadioList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ImageFactory skc = AddinEditor.DisableDisk(listBox2.SelectedItem);
            if (skc != null)
            {
                GF166config[skc.EnableEditor] = AssemblyManager.DisableDisk(GF166RadioList.SelectedItem);
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.availableBox = new System.Windows.Forms.ListBox();
            this.selectedBox = new System.Windows.Forms.ListBox();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.GF166RadioList = new System.Windows.Forms.ListBox();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(391, 279);
            this.button2.Name = NetworkConverter.AttachTemplate(23677);
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 9;
            this.button2.Text = NetworkConverter.AttachTemplate(685);
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(310, 279);
            this.button1.Name = NetworkConverter.AttachTemplate(17295);
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = NetworkConverter.AttachTemplate(6957);
            this.button1.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = NetworkConverter.AttachTemplate(2205);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(478, 261);
            this.tabControl1.TabIndex = 10;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.removeButton);
            this.tabPage1.Controls.Add(this.addButton);
            this.tabPage1.Controls.Add(this.availableBox);
            this.tabPage1.Controls.Add(this.selectedBox);
            this.tabPage1.Controls.Add(this.listBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = NetworkConverter.AttachTemplate(48922);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(470, 235);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = NetworkConverter.AttachTemplate(102709);
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(306, 107);
            this.removeButton.Name = NetworkConverter.AttachTemplate(102972);
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 4;
            this.removeButton.Text = NetworkConverter.AttachTemplate(80812);
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(184, 107);
            this.addButton.Name = NetworkConverter.AttachTemplate(102997);
            this.addButton.Size = new System.Drawing.Size(75, 23);
            this.addButton.TabIndex = 3;
            this.addButton.Text = NetworkConverter.AttachTemplate(103016);
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // availableBox
            // 
            this.availableBox.FormattingEnabled = true;
            this.availableBox.Location = new System.Drawing.Point(184, 134);
            this.availableBox.Name = NetworkConverter.AttachTemplate(103019);
            this.availableBox.Size = new System.Drawing.Size(197, 95);
            this.availableBox.TabIndex = 2;
            // 
            // selectedBox
            // 
            this.selectedBox.FormattingEnabled = true;
            this.selectedBox.Location = new System.Drawing.Point(184, 6);
            this.selectedBox.Name = NetworkConverter.AttachTemplate(103044);
            this.selectedBox.Size = new System.Drawing.Size(197, 95);
            this.selectedBox.TabIndex = 1;
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left))); 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(6, 6);
            this.listBox1.Name = NetworkConverter.AttachTemplate(103067);
            this.listBox1.Size = new System.Drawing.Size(120, 225);
            this.listBox1.TabIndex = 0;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.GF166RadioList);
            this.tabPage2.Controls.Add(this.listBox2);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = NetworkConverter.AttachTemplate(47986);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(470, 235);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = NetworkConverter.AttachTemplate(102768);
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // GF166RadioList
            // 
            this.GF166RadioList.FormattingEnabled = true;
            this.GF166RadioList.Location = new System.Drawing.Point(134, 4);
            this.GF166RadioList.Name = NetworkConverter.AttachTemplate(103084);
            this.GF166RadioList.Size = new System.Drawing.Size(197, 225);
            this.GF166RadioList.TabIndex = 2;
            this.GF166RadioList.SelectedIndexChanged += new System.EventHandler(this.GF166RadioList_SelectedIndexChanged);
            // 
            // listBox2
            // 
            this.listBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left))); 
            this.listBox2.FormattingEnabled = true;
            this.listBox2.Location = new System.Drawing.Point(8, 4);
            this.listBox2.Name = NetworkConverter.AttachTemplate(103113);
            this.listBox2.Size = new System.Drawing.Size(120, 225);
            this.listBox2.TabIndex = 1;
            this.listBox2.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
            // 
            // ActivatorLoader
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(478, 314);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = NetworkConverter.AttachTemplate(103130);
            this.Text = NetworkConverter.AttachTemplate(103130);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

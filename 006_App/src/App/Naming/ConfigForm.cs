/*
 * A WinForms dialog that edits client settings: a server hostname, an audio output choice,
 * start-minimized, allow-shutdown and WASAPI flags, and two grids of intercom capture and playback
 * device rows. InitializeComponent builds every control and binds each grid to a BindingSource
 * whose schema comes from its row class. Clicking a grid's button column removes that row, and
 * grid data errors are swallowed. The hostname is checked when the box loses focus, and a bad name
 * keeps focus there. The Cancel button skips that check so the dialog can still close. Fixed lists
 * that pair labels with capture and playback type enums are built once per process.
 */
using NAudio.CoreAudioApi;

namespace App.Naming
{
    public partial class ConfigForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Readonly, so these can be assigned only in a constructor or initializer; reached inside
        /// the form through the private CaptureDevices and PlaybackDevices properties.
        /// </summary>
        private readonly System.Collections.Generic.List<MMDevice> captureDevices;
        private readonly System.Collections.Generic.List<MMDevice> playbackDevices;
        /// <summary>
        /// Exposed through the public CaptureRows and PlaybackRows properties. The reference cannot
        /// change, but any holder can add or remove rows.
        /// </summary>
        private readonly System.Collections.Generic.List<CaptureDeviceRow> captureRows;
        private readonly System.Collections.Generic.List<IntercomPlayback> playbackRows;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;

        /// <summary>
        /// Internal, so other code in the same assembly can read and set this control's value
        /// directly, as with the other internal controls here.
        /// </summary>
        internal System.Windows.Forms.TextBox hostnameTextBox;
        private System.Windows.Forms.Label serverLabel;

        internal System.Windows.Forms.CheckBox startMinimizedCheck;
        internal System.Windows.Forms.ComboBox audioCardCombo;
        private System.Windows.Forms.Label audioOutputLabel;

        internal System.Windows.Forms.CheckBox allowShutdownCheck;
        private System.Windows.Forms.DataGridView intercomGrid;
        private System.Windows.Forms.BindingSource captureBindingSource;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDevice;
        private System.Windows.Forms.DataGridViewComboBoxColumn colType;
        private System.Windows.Forms.DataGridViewButtonColumn colDelete;
        private System.Windows.Forms.DataGridView playbackGrid;
        private System.Windows.Forms.DataGridViewComboBoxColumn colPlaybackDevice;
        private System.Windows.Forms.DataGridViewComboBoxColumn colPlaybackType;
        private System.Windows.Forms.DataGridViewButtonColumn colPlaybackDelete;
        private System.Windows.Forms.Label captureDevicesLabel;
        private System.Windows.Forms.Label playbackDevicesLabel;
        private System.Windows.Forms.BindingSource playbackBindingSource;

        internal System.Windows.Forms.CheckBox useWasapiCheck;

        /// <summary>
        /// Static, so every ConfigForm instance shares this one list; changing it affects all
        /// forms.
        /// </summary>
        private static System.Collections.Generic.List<CaptureTypeItem> CaptureTypes
        {
            get { return captureTypes; }
        }

        private static System.Collections.Generic.List<PlaybackTypeItem> PlaybackTypes
        {
            get { return playbackTypes; }
        }

        private System.Collections.Generic.List<MMDevice> CaptureDevices
        {
            get { return captureDevices; }
        }

        private System.Collections.Generic.List<MMDevice> PlaybackDevices
        {
            get { return playbackDevices; }
        }

        public System.Collections.Generic.List<CaptureDeviceRow> CaptureRows
        {
            get { return captureRows; }
        }

        public System.Collections.Generic.List<IntercomPlayback> PlaybackRows
        {
            get { return playbackRows; }
        }

        /// <summary>
        /// Yield order sets list order, so "None" is first of six entries; adding an enum member
        /// needs a line here to offer it.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<CaptureTypeItem> GetCaptureTypes()
        {
            yield return new CaptureTypeItem("None", Intercom.Core.IntercomCaptureType.None);
            yield return new CaptureTypeItem("Boom", Intercom.Core.IntercomCaptureType.Boom);
            yield return new CaptureTypeItem("Mask", Intercom.Core.IntercomCaptureType.Mask);
            yield return new CaptureTypeItem("Hand Mic", Intercom.Core.IntercomCaptureType.HandMic);
            yield return new CaptureTypeItem("VHF 1", Intercom.Core.IntercomCaptureType.VHF1);
            yield return new CaptureTypeItem("VHF 2", Intercom.Core.IntercomCaptureType.VHF2);
        }

        private static System.Collections.Generic.IEnumerable<PlaybackTypeItem> GetPlaybackTypes()
        {
            yield return new PlaybackTypeItem("None", Intercom.Core.IntercomPlaybackType.None);
            yield return new PlaybackTypeItem("Headset", Intercom.Core.IntercomPlaybackType.Headset);
            yield return new PlaybackTypeItem("Speaker", Intercom.Core.IntercomPlaybackType.Speaker);
            yield return new PlaybackTypeItem("VHF 1", Intercom.Core.IntercomPlaybackType.VHF1);
            yield return new PlaybackTypeItem("VHF 2", Intercom.Core.IntercomPlaybackType.VHF2);
        }

        /// <summary>
        /// Called during auto-scaling by font. For example, with a system font measuring 7x16
        /// against AutoScaleDimensions 6x13, the factor is about 1.17x1.23. Base bounds are scaled
        /// first, then each grid is passed the same factor.
        /// </summary>
        protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            ScalingExtensions.ScaleLayout(intercomGrid, factor);
            ScalingExtensions.ScaleLayout(playbackGrid, factor);
        }

        private void HostnameValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (hostnameTextBox.Text.Length == 0)
            {
                return;
            }

            bool valid = false;
            try
            {
                System.Net.IPAddress address;
                valid = System.Net.IPAddress.TryParse(hostnameTextBox.Text, out address);
                if (!valid)
                {
                    // GetHostEntry throws when a name cannot be resolved. The empty catch then
                    // leaves valid false, so any lookup failure shows the error box.
                    valid = System.Net.Dns.GetHostEntry(hostnameTextBox.Text) != null;
                }
            }
            catch
            {
            }

            if (!valid)
            {
                System.Windows.Forms.MessageBox.Show("Invalid server name", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                // Cancelling keeps focus in the text box. The Cancel button has CausesValidation
                // false, so the dialog can still close.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// RowIndex is -1 for header clicks, and the new-row placeholder cannot be removed, so both
        /// are skipped. Only button-column clicks delete.
        /// </summary>
        private void IntercomGridCellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)sender;
            if (e.RowIndex >= 0 && grid.Columns[e.ColumnIndex] is System.Windows.Forms.DataGridViewButtonColumn && !grid.Rows[e.RowIndex].IsNewRow)
            { intercomGrid.Rows.RemoveAt(e.RowIndex); }
        }

        /// <summary>
        /// Handling DataError, even with an empty body, stops DataGridView from showing its default
        /// error dialog, e.g. for a combo value absent from its items. Same for the playback grid.
        /// </summary>
        private void IntercomGridDataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {

        }

        private void PlaybackGridDataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {

        }

        private void PlaybackGridCellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            System.Windows.Forms.DataGridView grid = (System.Windows.Forms.DataGridView)sender;
            if (e.RowIndex >= 0 && grid.Columns[e.ColumnIndex] is System.Windows.Forms.DataGridViewButtonColumn && !grid.Rows[e.RowIndex].IsNewRow)
            { playbackGrid.Rows.RemoveAt(e.RowIndex); }
        }

        /// <summary>
        /// components owns the two BindingSources, which were created with it as their container,
        /// so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout defer grid setup and layout until all properties are
        /// set. AutoGenerateColumns is false, so each grid shows only its three declared columns.
        /// Setting a BindingSource DataSource to a type gives column schema without data.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));

            okButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();

            hostnameTextBox = new System.Windows.Forms.TextBox();
            serverLabel = new System.Windows.Forms.Label();

            startMinimizedCheck = new System.Windows.Forms.CheckBox();

            audioCardCombo = new System.Windows.Forms.ComboBox();
            audioOutputLabel = new System.Windows.Forms.Label();

            allowShutdownCheck = new System.Windows.Forms.CheckBox();

            intercomGrid = new System.Windows.Forms.DataGridView();
            colDevice = new System.Windows.Forms.DataGridViewComboBoxColumn();
            colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            colDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            captureBindingSource = new System.Windows.Forms.BindingSource(components);
            playbackGrid = new System.Windows.Forms.DataGridView();
            colPlaybackDevice = new System.Windows.Forms.DataGridViewComboBoxColumn();
            colPlaybackType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            colPlaybackDelete = new System.Windows.Forms.DataGridViewButtonColumn();
            playbackBindingSource = new System.Windows.Forms.BindingSource(components);
            captureDevicesLabel = new System.Windows.Forms.Label();
            playbackDevicesLabel = new System.Windows.Forms.Label();
            useWasapiCheck = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(intercomGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(captureBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(playbackGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(playbackBindingSource)).BeginInit();
            SuspendLayout();
            //
            // OkButton
            //
            okButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            okButton.Location = new System.Drawing.Point(443, 445);
            okButton.Name = "OkButton";
            okButton.Size = new System.Drawing.Size(75, 23);
            okButton.TabIndex = 3;
            okButton.Text = "Ok";
            okButton.UseVisualStyleBackColor = true;
            //
            // Cancel
            //
            cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            cancelButton.CausesValidation = false;
            cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(524, 445);
            cancelButton.Name = "Cancel";
            cancelButton.Size = new System.Drawing.Size(75, 23);
            cancelButton.TabIndex = 2;
            cancelButton.Text = "Cancel";
            cancelButton.UseVisualStyleBackColor = true;
            //
            // hostname
            //
            hostnameTextBox.Location = new System.Drawing.Point(97, 12);
            hostnameTextBox.Name = "hostname";
            hostnameTextBox.Size = new System.Drawing.Size(141, 20);
            hostnameTextBox.TabIndex = 9;
            hostnameTextBox.Validating += new System.ComponentModel.CancelEventHandler(HostnameValidating);
            //
            // label2
            //
            serverLabel.AutoSize = true;
            serverLabel.Location = new System.Drawing.Point(6, 15);
            serverLabel.Name = "label2";
            serverLabel.Size = new System.Drawing.Size(38, 13);
            serverLabel.TabIndex = 8;
            serverLabel.Text = "Server";
            //
            // startMinimized
            //
            startMinimizedCheck.AutoSize = true;
            startMinimizedCheck.Location = new System.Drawing.Point(9, 76);
            startMinimizedCheck.Margin = new System.Windows.Forms.Padding(2);
            startMinimizedCheck.Name = "startMinimized";
            startMinimizedCheck.Size = new System.Drawing.Size(96, 17);
            startMinimizedCheck.TabIndex = 11;
            startMinimizedCheck.Text = "Start minimized";
            startMinimizedCheck.UseVisualStyleBackColor = true;
            //
            // audioCard
            //
            audioCardCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            audioCardCombo.FormattingEnabled = true;
            audioCardCombo.Location = new System.Drawing.Point(97, 38);
            audioCardCombo.Name = "audioCard";
            audioCardCombo.Size = new System.Drawing.Size(254, 21);
            audioCardCombo.TabIndex = 12;
            //
            // label1
            //
            audioOutputLabel.AutoSize = true;
            audioOutputLabel.Location = new System.Drawing.Point(9, 41);
            audioOutputLabel.Name = "label1";
            audioOutputLabel.Size = new System.Drawing.Size(67, 13);
            audioOutputLabel.TabIndex = 13;
            audioOutputLabel.Text = "Audio output";
            //
            // allowShutdown
            //
            allowShutdownCheck.AutoSize = true;
            allowShutdownCheck.Location = new System.Drawing.Point(9, 97);
            allowShutdownCheck.Margin = new System.Windows.Forms.Padding(2);
            allowShutdownCheck.Name = "allowShutdown";
            allowShutdownCheck.Size = new System.Drawing.Size(100, 17);
            allowShutdownCheck.TabIndex = 14;
            allowShutdownCheck.Text = "Allow shutdown";
            allowShutdownCheck.UseVisualStyleBackColor = true;

            intercomGrid.AutoGenerateColumns = false;
            intercomGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            intercomGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colDevice, colType, colDelete });
            intercomGrid.DataSource = captureBindingSource;
            intercomGrid.Location = new System.Drawing.Point(9, 136);
            intercomGrid.Name = "intercomGrid";
            intercomGrid.Size = new System.Drawing.Size(591, 128);
            intercomGrid.TabIndex = 14;
            intercomGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(IntercomGridCellContentClick);
            intercomGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(IntercomGridDataError);
            //
            // colDevice
            //
            colDevice.HeaderText = "Device";
            colDevice.Name = "colDevice";
            colDevice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colDevice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            colDevice.Width = 300;
            //
            // colType
            //
            colType.HeaderText = "Type";
            colType.Name = "colType";
            colType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // colDelete
            //
            colDelete.HeaderText = "";
            colDelete.Name = "colDelete";
            colDelete.ReadOnly = true;
            colDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            colDelete.Text = "Delete";
            colDelete.UseColumnTextForButtonValue = true;
            //
            // captureBindingSource
            //
            captureBindingSource.DataSource = typeof(CaptureDeviceRow);

            playbackGrid.AutoGenerateColumns = false;
            playbackGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            playbackGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { colPlaybackDevice, colPlaybackType, colPlaybackDelete });
            playbackGrid.DataSource = playbackBindingSource;
            playbackGrid.Location = new System.Drawing.Point(9, 292);
            playbackGrid.Name = "playbackGrid";
            playbackGrid.Size = new System.Drawing.Size(591, 128);
            playbackGrid.TabIndex = 15;
            playbackGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(PlaybackGridCellContentClick);
            playbackGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(PlaybackGridDataError);
            //
            // colPlaybackDevice
            //
            colPlaybackDevice.HeaderText = "Device";
            colPlaybackDevice.Name = "colPlaybackDevice";
            colPlaybackDevice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colPlaybackDevice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            colPlaybackDevice.Width = 300;
            //
            // colPlaybackType
            //
            colPlaybackType.HeaderText = "Type";
            colPlaybackType.Name = "colPlaybackType";
            colPlaybackType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            colPlaybackType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //
            // dataGridViewButtonColumn1
            //
            colPlaybackDelete.HeaderText = "";
            colPlaybackDelete.Name = "dataGridViewButtonColumn1";
            colPlaybackDelete.ReadOnly = true;
            colPlaybackDelete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            colPlaybackDelete.Text = "Delete";
            colPlaybackDelete.UseColumnTextForButtonValue = true;
            //
            // playbackBindingSource
            //
            playbackBindingSource.DataSource = typeof(IntercomPlayback);
            //
            // label3
            //
            captureDevicesLabel.AutoSize = true;
            captureDevicesLabel.Location = new System.Drawing.Point(12, 120);
            captureDevicesLabel.Name = "label3";
            captureDevicesLabel.Size = new System.Drawing.Size(130, 13);
            captureDevicesLabel.TabIndex = 16;
            captureDevicesLabel.Text = "Intercom Capture Devices";
            //
            // label4
            //
            playbackDevicesLabel.AutoSize = true;
            playbackDevicesLabel.Location = new System.Drawing.Point(12, 276);
            playbackDevicesLabel.Name = "label4";
            playbackDevicesLabel.Size = new System.Drawing.Size(137, 13);
            playbackDevicesLabel.TabIndex = 17;
            playbackDevicesLabel.Text = "Intercom Playback Devices";
            //
            // useWasapi
            //
            useWasapiCheck.AutoSize = true;
            useWasapiCheck.Location = new System.Drawing.Point(358, 41);
            useWasapiCheck.Name = "useWasapi";
            useWasapiCheck.Size = new System.Drawing.Size(90, 17);
            useWasapiCheck.TabIndex = 18;
            useWasapiCheck.Text = "Use WASAPI";
            useWasapiCheck.UseVisualStyleBackColor = true;
            //
            // Config
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(611, 480);
            Controls.Add(useWasapiCheck);
            Controls.Add(allowShutdownCheck);
            Controls.Add(playbackDevicesLabel);
            Controls.Add(captureDevicesLabel);
            Controls.Add(playbackGrid);
            Controls.Add(intercomGrid);
            Controls.Add(audioOutputLabel);
            Controls.Add(audioCardCombo);
            Controls.Add(startMinimizedCheck);
            Controls.Add(hostnameTextBox);
            Controls.Add(serverLabel);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "Config";
            Text = "Config";
            ((System.ComponentModel.ISupportInitialize)(intercomGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(captureBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(playbackGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(playbackBindingSource)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Static initializers run once before the type's first use; the CaptureTypes and
        /// PlaybackTypes getters return these instances.
        /// </summary>
        private static readonly System.Collections.Generic.List<CaptureTypeItem> captureTypes = new System.Collections.Generic.List<CaptureTypeItem>(GetCaptureTypes());
        private static readonly System.Collections.Generic.List<PlaybackTypeItem> playbackTypes = new System.Collections.Generic.List<PlaybackTypeItem>(GetPlaybackTypes());

        /// <summary>
        /// Pairs a grid label with the capture enum it stands for; a plain mutable holder.
        /// </summary>
        private class CaptureTypeItem
        {
            private string displayName;
            private Intercom.Core.IntercomCaptureType type;

            public CaptureTypeItem(string displayName, Intercom.Core.IntercomCaptureType type)
            {
                DisplayName = displayName;
                Type = type;
            }

            public string DisplayName
            {
                get
                {
                    return displayName;
                }

                set
                {
                    displayName = value;
                }
            }

            public Intercom.Core.IntercomCaptureType Type
            {
                get
                {
                    return type;
                }

                set
                {
                    type = value;
                }
            }
        }

        /// <summary>
        /// Playback counterpart of CaptureTypeItem, pairing a label with a playback enum value.
        /// </summary>
        private class PlaybackTypeItem
        {
            private string displayName;
            private Intercom.Core.IntercomPlaybackType type;

            public PlaybackTypeItem(string displayName, Intercom.Core.IntercomPlaybackType type)
            {
                DisplayName = displayName;
                Type = type;
            }

            public string DisplayName
            {
                get
                {
                    return displayName;
                }

                set
                {
                    displayName = value;
                }
            }

            public Intercom.Core.IntercomPlaybackType Type
            {
                get
                {
                    return type;
                }

                set
                {
                    type = value;
                }
            }
        }
    }
}

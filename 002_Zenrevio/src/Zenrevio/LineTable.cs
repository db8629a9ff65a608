/*
 * Shows a window with three tabbed grids of releases, add-ons and beta releases, filled from a
 * collection that is loaded asynchronously when the form loads and kept in the static _releases.
 * Switching tabs empties every grid and binds only the selected one, then reruns the pass that
 * turns matching action cells from links into plain text. Clicking a link cell hands its value on
 * to be acted upon. One shared form lives in _instance, built lazily through instance and replaced
 * when the form closes, while isVisible follows whether a window is open.
 */
using log4net;
using CyvoTor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZenreVio.Core;

namespace ZenreVio
{
    internal sealed partial class LineTable : Form
    {
        /// <summary>
        /// Static, so it is set true at the start of Load, before the await, and false on
        /// FormClosing of whichever window last closed.
        /// </summary>
        public static bool isVisible = false;

        /// <summary>
        /// Null when the form is built without an argument; Load uses it only when it is non-null.
        /// </summary>
        private BookmarkFactory autoUpdateCommand;

        /// <summary>
        /// The switches below use the literal values 0, 1 and 2, which follow the order the pages
        /// are added to tabControl1 in InitializeComponent.
        /// </summary>
        private const int releasesTabIndex = 0;
        private const int addOnsTabIndex = 1;
        private const int betaReleasesTabIndex = 2;

        /// <summary>
        /// Shared by every window and null until the first Load's await completes; tab switching
        /// and InsertNode both depend on it.
        /// </summary>
        private static ReleasesDataCollection _releases;
        private static LineTable _instance;

        /// <summary>
        /// Read in the constructor but written to the label only after the release data loads
        /// successfully.
        /// </summary>
        private string subscriptionEndDateText;

        private IContainer components;
        private DataGridView datagridReleases;
        private TabControl tabControl1;
        private TabPage Releases;
        private TabPage AddOns;
        private TabPage BetaReleases;
        private Label label1;
        private Label installedVersion;
        private Label endOfUpgradeSubscription;
        private Label label3;
        private DataGridView dataGridAddOns;
        private DataGridView dataGridBetaReleases;
        private Button updateWithZipFile;
        private Label label2;
        private GroupBox groupBox1;
        private DataGridViewLinkColumn dataGridViewLinkColumn6;
        private DataGridViewLinkColumn Action1BetaReleases;
        private DataGridViewLinkColumn dataGridViewLinkColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn versionsBetaReleases;
        private DataGridViewLinkColumn Action2;
        private DataGridViewLinkColumn Action1;
        private DataGridViewLinkColumn ReleaseNotes;
        private DataGridViewTextBoxColumn ReleaseDate;
        private DataGridViewTextBoxColumn Version;
        private DataGridViewTextBoxColumn NameColumn;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewLinkColumn dataGridViewLinkColumn1;
        private DataGridViewLinkColumn Action1Addons;
        private DataGridViewLinkColumn dataGridViewLinkColumn3;

        public static LineTable instance
        {
            // Read through the setter elsewhere too: the constructor assigns itself here, so any
            // new LineTable becomes the shared one.
            get => _instance ?? (_instance = new LineTable(BookmarkFactory.DetachPciture()));
            set => _instance = value;
        }

        /// <summary>
        /// Update with a zip file (the button of that name here and in the updater window): the
        /// user picks the package, it is copied to release.zip, where the updater takes it from,
        /// and the install step runs. A failure shows in the status control, or in a message when
        /// there is none.
        /// </summary>
        internal static void ToggleProject(Control status, Action install)
        {
            // The dialog is disposed when the block ends, whether the copy succeeds or fails.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "*.zip|*.zip";
                // Cancelling copies nothing and never runs the install step.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                try
                {
                    // Overwrite is true, so an existing release.zip is replaced; the relative path
                    // resolves against the current working directory, and install runs only after
                    // the copy succeeds.
                    System.IO.File.Copy(dialog.FileName, "release.zip", true);
                    install();
                }
                catch (Exception ex)
                {
                    // Exceptions from both the copy and the install step land here.
                    if (status != null)
                    {
                        status.Text = ex.Message;
                    }
                    else
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        public LineTable(BookmarkFactory parentVersion = null)
        {
            instance = this;
            autoUpdateCommand = parentVersion;
            // Taken before InitializeComponent, so the license lookup happens once per window.
            subscriptionEndDateText = StoreToken.parentVersion().LicenseManager.LicenseInfo.CheckActivator;
            InitializeComponent();
        }

        /// <summary>
        /// Async void: the window is already on screen while the await runs, and the continuation
        /// resumes on the UI thread, so the controls can be touched directly.
        /// </summary>
        private async void LineTable_Load(object sender, EventArgs e)
        {
            isVisible = true;

            // Without this the grids would add a column for every property of the bound items next
            // to the designer columns.
            datagridReleases.AutoGenerateColumns = false;
            dataGridAddOns.AutoGenerateColumns = false;
            dataGridBetaReleases.AutoGenerateColumns = false;

            try
            {
                _releases = await new EmulatorTree().BatchBuildStub(true, NetworkScope.parentVersion);

                // Only the first grid is bound here, matching SelectedIndex 0 set in
                // InitializeComponent.
                datagridReleases.DataSource = _releases.Releases;

                endOfUpgradeSubscription.Text = subscriptionEndDateText;
                installedVersion.Text = PcitureStack.InsertNode;

                //disable control boxes
                MaximizeBox = false;
                MinimizeBox = false;

                // Lets pending paint messages run so the grid and labels show before the
                // auto-update step.
                Application.DoEvents();

                if (autoUpdateCommand != null)
                {
                    // Strictly greater than 1: a value of 1 skips the step, 2 runs it.
                    if (autoUpdateCommand.UpdateSchedule > 1)
                    {
                        MemoryAttribute.DetachPciture(_releases.CloseDisk(autoUpdateCommand));
                    }
                }

                if (PcitureStack.LoadMethod == PcitureStack.Simulator.Zenrevio)
                {
                    label2.Text = label2.Text.Replace(NetworkConverter.AttachTemplate(218909), NetworkConverter.AttachTemplate(10910));
                }
            }
            catch (Exception exception)
            {
                // Any failure while loading, binding or auto-updating ends here; the window stays
                // open, and the grids stay empty if the load itself failed.
                DialogResult result = MessageBox.Show(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(218928), exception.Message), NetworkConverter.AttachTemplate(219009));
            }
        }

        /// <summary>
        /// Picks the grid from the selected tab rather than from sender, which is why tab switching
        /// can call it with null arguments.
        /// </summary>
        private void DataGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView grid;
            string actionColumnName;
            switch (tabControl1.SelectedIndex)
            {
                case 0:
                    grid = datagridReleases;
                    actionColumnName = NetworkConverter.AttachTemplate(1487);
                    break;
                case 1:
                    grid = dataGridAddOns;
                    actionColumnName = NetworkConverter.AttachTemplate(1502);
                    break;
                case 2:
                    grid = dataGridBetaReleases;
                    actionColumnName = NetworkConverter.AttachTemplate(1529);
                    break;
                default:
                    // An index outside 0–2 is reported with its value in the message.
                    throw new Exception(string.Format(NetworkConverter.AttachTemplate(1568), tabControl1.SelectedIndex));
            }

            foreach (DataGridViewRow row in grid.Rows)
            {
                DataGridViewCell cell = row.Cells[actionColumnName];
                // Cells without a value keep their link cell.
                if (cell.Value == null) continue;

                string actionText = cell.Value.ToString().Trim();
                if (actionText.Equals(NetworkConverter.AttachTemplate(157), StringComparison.InvariantCultureIgnoreCase))
                {
                    // Swapping in a text box cell stops that cell from rendering as a link.
                    row.Cells[actionColumnName] = new DataGridViewTextBoxCell(); // remove link
                }
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Binding a Type leaves each grid with its columns but no rows, so hidden tabs show no
            // stale data.
            datagridReleases.DataSource = typeof(ReleasesData);
            dataGridAddOns.DataSource = typeof(ReleasesData);
            dataGridBetaReleases.DataSource = typeof(ReleasesData);

            // Before Load finishes, every grid stays empty.
            if (_releases == null) return;

            switch (tabControl1.SelectedIndex)
            {
                case 0: datagridReleases.DataSource = _releases.Releases; break;
                case 1: dataGridAddOns.DataSource = _releases.AddOns; break;
                case 2: dataGridBetaReleases.DataSource = _releases.BetaReleases; break;
                default: throw new Exception(string.Format(NetworkConverter.AttachTemplate(1603), tabControl1.SelectedIndex));
            }

            // Only datagridReleases has DataBindingComplete wired, so the link-removal pass is run
            // by hand for whichever grid was just bound.
            DataGrid_DataBindingComplete(null, null);
        }

        private void dataGridAddOns_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing on every change keeps no cell highlighted; the same holds for the other two
            // grids.
            dataGridAddOns.ClearSelection();
        }

        private void dataGridBetaReleases_SelectionChanged(object sender, EventArgs e)
        {
            dataGridBetaReleases.ClearSelection();
        }

        private void datagridReleases_SelectionChanged(object sender, EventArgs e)
        {
            datagridReleases.ClearSelection();
        }

        private void HandleCellContentClick(DataGridViewCellEventArgs e, DataGridView grid)
        {
            // Index -1 means a header row or column was clicked.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;

            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

            if (ReferenceLoader.DisableDisk(cell) == null) return;

            // IsSubclassOf is false for Action1Data itself, so only derived types pass. Any
            // other value type throws instead of being ignored.
            if (!cell.Value.GetType().IsSubclassOf(typeof(CyvoTor.Action1Data)))
            {
                throw new Exception(NetworkConverter.AttachTemplate(1642));
            }

            // Only reached for values of a type derived from Action1Data; the value is converted
            // and its AttachTemplate call does the work.
            ConditionFactory.DisableDisk(cell.Value).AttachTemplate();
        }

        private void datagridReleases_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // All three grids share HandleCellContentClick and differ only in the grid passed.
            HandleCellContentClick(e, datagridReleases);
        }

        private void dataGridAddOns_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            HandleCellContentClick(e, dataGridAddOns);
        }

        private void dataGridBetaReleases_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            HandleCellContentClick(e, dataGridBetaReleases);
        }

        private void LineTable_FormClosing(object sender, FormClosingEventArgs e)
        {
            isVisible = false;
        }

        public static ReleasesData InsertNode(int parentVersion)
        {
            // Needs a window to have finished loading; while _releases is still null this call
            // throws.
            return _releases.GetRelease(parentVersion);
        }

        private void updateWithZipFile_Click(object sender, EventArgs e)
        {
            // A null status sends any error to a message box.
            ToggleProject(null, DeploymentService.parentVersion);
        }

        private void LineTable_FormClosed(object sender, FormClosedEventArgs e)
        {
            // When the value assigned is null, the next read of instance builds a fresh form.
            _instance = ProcessList.parentVersion;
        }

        protected override void Dispose(bool disposing)
        {
            // components may be null when the designer adds nothing that needs disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are named with the same template ids that DataGrid_DataBindingComplete looks up
        /// for tabs 0 and 2, so a change here must match there; the three event wirings near the
        /// end connect Load, FormClosing and FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
            this.datagridReleases = new DataGridView();
            this.Version = new DataGridViewTextBoxColumn();
            this.ReleaseDate = new DataGridViewTextBoxColumn();
            this.ReleaseNotes = new DataGridViewLinkColumn();
            this.Action1 = new DataGridViewLinkColumn();
            this.Action2 = new DataGridViewLinkColumn();
            this.tabControl1 = new TabControl();
            this.Releases = new TabPage();
            this.AddOns = new TabPage();
            this.dataGridAddOns = new DataGridView();
            this.NameColumn = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn1 = new DataGridViewLinkColumn();
            this.Action1Addons = new DataGridViewLinkColumn();
            this.dataGridViewLinkColumn3 = new DataGridViewLinkColumn();
            this.BetaReleases = new TabPage();
            this.dataGridBetaReleases = new DataGridView();
            this.versionsBetaReleases = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn4 = new DataGridViewLinkColumn();
            this.Action1BetaReleases = new DataGridViewLinkColumn();
            this.dataGridViewLinkColumn6 = new DataGridViewLinkColumn();
            this.label1 = new Label();
            this.installedVersion = new Label();
            this.endOfUpgradeSubscription = new Label();
            this.label3 = new Label();
            this.updateWithZipFile = new Button();
            this.groupBox1 = new GroupBox();
            this.label2 = new Label();
            ((ISupportInitialize)(this.datagridReleases)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.Releases.SuspendLayout();
            this.AddOns.SuspendLayout();
            ((ISupportInitialize)(this.dataGridAddOns)).BeginInit();
            this.BetaReleases.SuspendLayout();
            ((ISupportInitialize)(this.dataGridBetaReleases)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // datagridReleases
            // 
            this.datagridReleases.BackgroundColor = SystemColors.Window;
            this.datagridReleases.BorderStyle = BorderStyle.None;
            this.datagridReleases.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.datagridReleases.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.datagridReleases.Columns.AddRange(new DataGridViewColumn[] {
                this.Version,
                this.ReleaseDate,
                this.ReleaseNotes,
                this.Action1,
                this.Action2});
            this.datagridReleases.Location = new Point(0, 0);
            this.datagridReleases.Name = NetworkConverter.AttachTemplate(2046);
            this.datagridReleases.ReadOnly = true;
            this.datagridReleases.RowHeadersVisible = false;
            this.datagridReleases.RowTemplate.Resizable = DataGridViewTriState.False;
            this.datagridReleases.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.datagridReleases.Size = new Size(714, 147);
            this.datagridReleases.TabIndex = 0;
            this.datagridReleases.CellContentClick += new DataGridViewCellEventHandler(this.datagridReleases_CellContentClick);
            this.datagridReleases.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.DataGrid_DataBindingComplete);
            this.datagridReleases.SelectionChanged += new EventHandler(this.datagridReleases_SelectionChanged);
            // 
            // Version
            // 
            this.Version.DataPropertyName = NetworkConverter.AttachTemplate(2079);
            this.Version.HeaderText = NetworkConverter.AttachTemplate(2079);
            this.Version.Name = NetworkConverter.AttachTemplate(2079);
            this.Version.ReadOnly = true;
            this.Version.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Version.Width = 60;
            // 
            // ReleaseDate
            // 
            this.ReleaseDate.DataPropertyName = NetworkConverter.AttachTemplate(2094);
            this.ReleaseDate.HeaderText = NetworkConverter.AttachTemplate(2117);
            this.ReleaseDate.Name = NetworkConverter.AttachTemplate(2094);
            this.ReleaseDate.ReadOnly = true;
            this.ReleaseDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.ReleaseDate.Width = 170;
            // 
            // ReleaseNotes
            // 
            this.ReleaseNotes.DataPropertyName = NetworkConverter.AttachTemplate(2142);
            this.ReleaseNotes.HeaderText = NetworkConverter.AttachTemplate(1098);
            this.ReleaseNotes.Name = NetworkConverter.AttachTemplate(1073);
            this.ReleaseNotes.ReadOnly = true;
            // 
            // Action1
            // 
            this.Action1.DataPropertyName = NetworkConverter.AttachTemplate(1487);
            this.Action1.HeaderText = NetworkConverter.AttachTemplate(2175);
            this.Action1.MinimumWidth = 25;
            this.Action1.Name = NetworkConverter.AttachTemplate(1487);
            this.Action1.ReadOnly = true;
            this.Action1.Width = 80;
            // 
            // Action2
            // 
            this.Action2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Action2.DataPropertyName = NetworkConverter.AttachTemplate(2190);
            this.Action2.DividerWidth = 1;
            this.Action2.HeaderText = "";
            this.Action2.Name = NetworkConverter.AttachTemplate(2190);
            this.Action2.ReadOnly = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.Releases);
            this.tabControl1.Controls.Add(this.AddOns);
            this.tabControl1.Controls.Add(this.BetaReleases);
            this.tabControl1.Location = new Point(12, 65);
            this.tabControl1.Name = NetworkConverter.AttachTemplate(2205);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(722, 175);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // Releases
            // 
            this.Releases.Controls.Add(this.datagridReleases);
            this.Releases.Location = new Point(4, 22);
            this.Releases.Name = NetworkConverter.AttachTemplate(263);
            this.Releases.Padding = new Padding(3);
            this.Releases.Size = new Size(714, 149);
            this.Releases.TabIndex = 0;
            this.Releases.Text = NetworkConverter.AttachTemplate(263);
            this.Releases.UseVisualStyleBackColor = true;
            // 
            // AddOns
            // 
            this.AddOns.Controls.Add(this.dataGridAddOns);
            this.AddOns.Location = new Point(4, 22);
            this.AddOns.Name = NetworkConverter.AttachTemplate(2228);
            this.AddOns.Size = new Size(714, 149);
            this.AddOns.TabIndex = 1;
            this.AddOns.Text = NetworkConverter.AttachTemplate(307);
            this.AddOns.UseVisualStyleBackColor = true;
            // 
            // dataGridAddOns
            // 
            this.dataGridAddOns.BackgroundColor = SystemColors.Window;
            this.dataGridAddOns.BorderStyle = BorderStyle.None;
            this.dataGridAddOns.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridAddOns.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridAddOns.Columns.AddRange(new DataGridViewColumn[] {
                this.NameColumn,
                this.dataGridViewTextBoxColumn1,
                this.dataGridViewTextBoxColumn2,
                this.dataGridViewLinkColumn1,
                this.Action1Addons,
                this.dataGridViewLinkColumn3});
            this.dataGridAddOns.Location = new Point(0, 1);
            this.dataGridAddOns.Name = NetworkConverter.AttachTemplate(2241);
            this.dataGridAddOns.ReadOnly = true;
            this.dataGridAddOns.RowHeadersVisible = false;
            this.dataGridAddOns.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridAddOns.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridAddOns.Size = new Size(714, 147);
            this.dataGridAddOns.TabIndex = 1;
            this.dataGridAddOns.CellContentClick += new DataGridViewCellEventHandler(this.dataGridAddOns_CellContentClick);
            this.dataGridAddOns.SelectionChanged += new EventHandler(this.dataGridAddOns_SelectionChanged);
            // 
            // NameColumn
            // 
            this.NameColumn.DataPropertyName = NetworkConverter.AttachTemplate(2270);
            this.NameColumn.HeaderText = NetworkConverter.AttachTemplate(2281);
            this.NameColumn.Name = NetworkConverter.AttachTemplate(2290);
            this.NameColumn.ReadOnly = true;
            this.NameColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
            this.NameColumn.Width = 220;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = NetworkConverter.AttachTemplate(2079);
            this.dataGridViewTextBoxColumn1.HeaderText = NetworkConverter.AttachTemplate(2079);
            this.dataGridViewTextBoxColumn1.Name = NetworkConverter.AttachTemplate(2311);
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 50;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = NetworkConverter.AttachTemplate(2094);
            this.dataGridViewTextBoxColumn2.HeaderText = NetworkConverter.AttachTemplate(2117);
            this.dataGridViewTextBoxColumn2.Name = NetworkConverter.AttachTemplate(2364);
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 170;
            // 
            // dataGridViewLinkColumn1
            // 
            this.dataGridViewLinkColumn1.DataPropertyName = NetworkConverter.AttachTemplate(2142);
            this.dataGridViewLinkColumn1.HeaderText = NetworkConverter.AttachTemplate(1098);
            this.dataGridViewLinkColumn1.Name = NetworkConverter.AttachTemplate(2417);
            this.dataGridViewLinkColumn1.ReadOnly = true;
            this.dataGridViewLinkColumn1.Width = 85;
            // 
            // Action1Addons
            // 
            this.Action1Addons.DataPropertyName = NetworkConverter.AttachTemplate(1487);
            this.Action1Addons.HeaderText = NetworkConverter.AttachTemplate(2175);
            this.Action1Addons.MinimumWidth = 25;
            this.Action1Addons.Name = NetworkConverter.AttachTemplate(2464);
            this.Action1Addons.ReadOnly = true;
            this.Action1Addons.Width = 75;
            // 
            // dataGridViewLinkColumn3
            // 
            this.dataGridViewLinkColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewLinkColumn3.DataPropertyName = NetworkConverter.AttachTemplate(2190);
            this.dataGridViewLinkColumn3.DividerWidth = 1;
            this.dataGridViewLinkColumn3.HeaderText = "";
            this.dataGridViewLinkColumn3.Name = NetworkConverter.AttachTemplate(2491);
            this.dataGridViewLinkColumn3.ReadOnly = true;
            this.dataGridViewLinkColumn3.Resizable = DataGridViewTriState.False;
            // 
            // BetaReleases
            // 
            this.BetaReleases.Controls.Add(this.dataGridBetaReleases);
            this.BetaReleases.Location = new Point(4, 22);
            this.BetaReleases.Name = NetworkConverter.AttachTemplate(2538);
            this.BetaReleases.Size = new Size(714, 149);
            this.BetaReleases.TabIndex = 2;
            this.BetaReleases.Text = NetworkConverter.AttachTemplate(2563);
            this.BetaReleases.UseVisualStyleBackColor = true;
            // 
            // dataGridBetaReleases
            // 
            this.dataGridBetaReleases.BackgroundColor = SystemColors.Window;
            this.dataGridBetaReleases.BorderStyle = BorderStyle.None;
            this.dataGridBetaReleases.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridBetaReleases.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridBetaReleases.Columns.AddRange(new DataGridViewColumn[] {
                this.versionsBetaReleases,
                this.dataGridViewTextBoxColumn4,
                this.dataGridViewLinkColumn4,
                this.Action1BetaReleases,
                this.dataGridViewLinkColumn6});
            this.dataGridBetaReleases.Location = new Point(0, 1);
            this.dataGridBetaReleases.Name = NetworkConverter.AttachTemplate(2588);
            this.dataGridBetaReleases.ReadOnly = true;
            this.dataGridBetaReleases.RowHeadersVisible = false;
            this.dataGridBetaReleases.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dataGridBetaReleases.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridBetaReleases.Size = new Size(714, 147);
            this.dataGridBetaReleases.TabIndex = 2;
            this.dataGridBetaReleases.CellContentClick += new DataGridViewCellEventHandler(this.dataGridBetaReleases_CellContentClick);
            this.dataGridBetaReleases.SelectionChanged += new EventHandler(this.dataGridBetaReleases_SelectionChanged);
            // 
            // versionsBetaReleases
            // 
            this.versionsBetaReleases.DataPropertyName = NetworkConverter.AttachTemplate(2079);
            this.versionsBetaReleases.HeaderText = NetworkConverter.AttachTemplate(2079);
            this.versionsBetaReleases.Name = NetworkConverter.AttachTemplate(2629);
            this.versionsBetaReleases.ReadOnly = true;
            this.versionsBetaReleases.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.versionsBetaReleases.Width = 60;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = NetworkConverter.AttachTemplate(2094);
            this.dataGridViewTextBoxColumn4.HeaderText = NetworkConverter.AttachTemplate(2117);
            this.dataGridViewTextBoxColumn4.Name = NetworkConverter.AttachTemplate(2670);
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 170;
            // 
            // dataGridViewLinkColumn4
            // 
            this.dataGridViewLinkColumn4.DataPropertyName = NetworkConverter.AttachTemplate(2142);
            this.dataGridViewLinkColumn4.HeaderText = NetworkConverter.AttachTemplate(1098);
            this.dataGridViewLinkColumn4.Name = NetworkConverter.AttachTemplate(2723);
            this.dataGridViewLinkColumn4.ReadOnly = true;
            // 
            // Action1BetaReleases
            // 
            this.Action1BetaReleases.DataPropertyName = NetworkConverter.AttachTemplate(1487);
            this.Action1BetaReleases.HeaderText = NetworkConverter.AttachTemplate(2175);
            this.Action1BetaReleases.MinimumWidth = 25;
            this.Action1BetaReleases.Name = NetworkConverter.AttachTemplate(1529);
            this.Action1BetaReleases.ReadOnly = true;
            this.Action1BetaReleases.Width = 80;
            // 
            // dataGridViewLinkColumn6
            // 
            this.dataGridViewLinkColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewLinkColumn6.DataPropertyName = NetworkConverter.AttachTemplate(2190);
            this.dataGridViewLinkColumn6.DividerWidth = 1;
            this.dataGridViewLinkColumn6.HeaderText = "";
            this.dataGridViewLinkColumn6.Name = NetworkConverter.AttachTemplate(2770);
            this.dataGridViewLinkColumn6.ReadOnly = true;
            this.dataGridViewLinkColumn6.Resizable = DataGridViewTriState.False;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(13, 18);
            this.label1.Name = NetworkConverter.AttachTemplate(2817);
            this.label1.Size = new Size(129, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = NetworkConverter.AttachTemplate(2830);
            // 
            // installedVersion
            // 
            this.installedVersion.AutoSize = true;
            this.installedVersion.Location = new Point(144, 18);
            this.installedVersion.Name = NetworkConverter.AttachTemplate(2887);
            this.installedVersion.Size = new Size(0, 13);
            this.installedVersion.TabIndex = 3;
            // 
            // endOfUpgradeSubscription
            // 
            this.endOfUpgradeSubscription.AutoSize = true;
            this.endOfUpgradeSubscription.Location = new Point(171, 37);
            this.endOfUpgradeSubscription.Name = NetworkConverter.AttachTemplate(2920);
            this.endOfUpgradeSubscription.Size = new Size(0, 13);
            this.endOfUpgradeSubscription.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 37);
            this.label3.Name = NetworkConverter.AttachTemplate(2969);
            this.label3.Size = new Size(158, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = NetworkConverter.AttachTemplate(2982);
            // 
            // updateWithZipFile
            // 
            this.updateWithZipFile.Location = new Point(194, 64);
            this.updateWithZipFile.Name = NetworkConverter.AttachTemplate(3045);
            this.updateWithZipFile.Size = new Size(107, 23);
            this.updateWithZipFile.TabIndex = 2;
            this.updateWithZipFile.Text = NetworkConverter.AttachTemplate(3080);
            this.updateWithZipFile.UseVisualStyleBackColor = true;
            this.updateWithZipFile.Click += new EventHandler(this.updateWithZipFile_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.updateWithZipFile);
            this.groupBox1.Location = new Point(12, 252);
            this.groupBox1.Name = NetworkConverter.AttachTemplate(3121);
            this.groupBox1.Size = new Size(310, 99);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = NetworkConverter.AttachTemplate(3140);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 31);
            this.label2.Name = NetworkConverter.AttachTemplate(3171);
            this.label2.Size = new Size(299, 26);
            this.label2.TabIndex = 3;
            this.label2.Text = NetworkConverter.AttachTemplate(3184);
            // 
            // LineTable
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(746, 363);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.endOfUpgradeSubscription);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.installedVersion);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Name = NetworkConverter.AttachTemplate(3434);
            this.ShowIcon = false;
            this.Text = NetworkConverter.AttachTemplate(3451);
            this.FormClosing += new FormClosingEventHandler(this.LineTable_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.LineTable_FormClosed);
            this.Load += new EventHandler(this.LineTable_Load);
            ((ISupportInitialize)(this.datagridReleases)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.Releases.ResumeLayout(false);
            this.AddOns.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridAddOns)).EndInit();
            this.BetaReleases.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridBetaReleases)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Main system window. Its constructor registers the form as the shared Instance, builds the window
 * title, and sends every logger message both into the static LogMessages list and on to MainForm.
 * It then starts the logger's server and logs a boot line. The title is applied once the form is
 * first shown. Menu handlers open the batch progress, license and CDU windows or exit the
 * application. Disposing the form ends the whole process.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SimSystem
{
    internal class MainForm2 : Form, IMainView
    {
        private static MainForm2 instance;
        private string windowTitle;
        /// <summary>
        /// Container for designer components; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem menuItem1;
        private ToolStripMenuItem menuItem2;
        private ToolStripMenuItem menuItem3;
        private TabControl tabControl;
        private TabPage mainTabPage;
        private GroupBox infoGroup;
        public Label VersionLabel;
        private ToolStripMenuItem menuItem4;
        private ToolStripMenuItem menuItem5;
        private ToolStripMenuItem menuItem6;
        private ToolStripMenuItem menuItem7;
        private ToolStripMenuItem menuItem8;
        private ToolStripMenuItem menuItem9;
        internal GroupBox treeGroup;
        internal TreeView systemTree;
        private ToolStripMenuItem menuItem10;
        private ToolStripMenuItem menuItem11;
        private ToolStripMenuItem menuItem12;
        private ToolStripSeparator separator1;
        private ToolStripSeparator separator2;
        private ToolStripSeparator separator3;
        private ToolStripMenuItem menuItem13;
        private ToolStripMenuItem menuItem14;
        private ToolStripContainer toolStripContainer;
        private FlowLayoutPanel flowPanel;
        private StatusStrip statusStrip;
        private ToolStripDropDownButton statusDropDown;
        private ToolStripMenuItem statusMenuItem;
        public Label FooterLabel;
        private StatusStrip footerStrip;
        private ToolStripStatusLabel statusLabel1;
        private ToolStripStatusLabel statusLabel2;

        /// <summary>
        /// Shared by every instance; this class only ever appends messages to it.
        /// </summary>
        public static List<string> LogMessages = new List<string>();

        /// <summary>
        /// Refers to the most recently constructed form, because the constructor assigns it first.
        /// </summary>
        public static MainForm2 Instance
        {
            get
            {
                return instance;
            }
            private set
            {
                instance = value;
            }
        }

        /// <summary>
        /// Base implementation answers false; subclasses can override this and the two checks
        /// below.
        /// </summary>
        public virtual bool IsLicensed()
        {
            return false;
        }

        public virtual bool IsDemoMode()
        {
            return false;
        }

        public virtual bool IsUpdateAvailable()
        {
            return false;
        }

        public MainForm2(string[] args)
        {
            Instance = this;
            windowTitle = ObdeTro.ProtocolData.ProductName + " System " + ObdeTro.ProtocolData.version.VersionNumber;
            // Subscribing before InitializeServices and the boot log means any LogMessage raised
            // during those steps already reaches this handler. The node and flag arguments are
            // ignored.
            Logger.LogMessage += delegate(TreeNode node, string message, bool flag)
            {
                AddLogMessage(message);
                MainForm.LogMessage(message);
            };
            InitializeServices();
            // The boot line has the form "Booting system: Version " followed by the version
            // number.
            Logger.Current.Log("Init", "Booting system: " + GetVersionText(), false);
        }

        private static void AddLogMessage(string message)
        {
            try
            {
                LogMessages.Add(message);
            }
            catch
            {
                throw;
            }
        }
        public static string GetVersionText()
        {
            return "Version " + ObdeTro.ProtocolData.version.VersionNumber;
        }
        private void testButton_Click(object sender, EventArgs e)
        {
        }
        private void MainForm2_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {
                throw;
            }
        }

        private void MainForm2_Shown(object sender, EventArgs e)
        {
            // The constructor only computes windowTitle; the title is applied here once the form
            // is first shown.
            UpdateTitle();
        }

        private void startupMenuItem_Click(object sender, EventArgs e)
        {
            MainForm.RunStartup();
        }

        private void menuItem_Click(object sender, EventArgs e)
        {
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void optionsMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void debugMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void batchProgressMenuItem_Click(object sender, EventArgs e)
        {
            BatchProgressForm j = new BatchProgressForm();
            j.ShowDialog();
        }

        private void helpMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void viewMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void cduMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                CduForm j;

                try
                {
                    // Sends message 95 when the model differs from Legacy.Value; otherwise sends
                    // 94 when it also differs from Touch. Any exception from this write is
                    // swallowed so that the window search still runs.
                    if (Modul.CduModel != CduModels.Legacy.Value)
                    {
                        HardwareManager.WriteCDUMessage(95, "dummy");
                    }
                    else
                        if (Modul.CduModel != CduModels.Touch)
                        {
                            HardwareManager.WriteCDUMessage(94, "dummy");
                        }
                }
                catch { }


                // The device range bounds are inclusive. Only the first device named exactly
                // MCDU-L gets a window, and the method returns after showing it.
                for (int Index = Modul.DeviceRange.First; Index <= Modul.DeviceRange.Last; Index++)
                {
                    if (Modul.Devices.GetDeviceName(Index) == "MCDU-L")
                    {
                        // Setting Owner ties the CDU window to this form, so it stays in front of
                        // the form and closes with it; the window opens modeless with its menu
                        // disabled.
                        j = new CduForm(Index, CduModels.Standard, Modul.CduSettings)
                        {
                            Owner = this
                        };
                        j.MenuStrip1.Enabled = false;
                        j.Show();
                        return;
                    }
                }

                // Reached only when no device in the range is named MCDU-L.
                MessageBox.Show("Cannot open window, because there is no CDU available.", "Zenrevio Engineering System V" + ObdeTro.ProtocolData.version.VersionNumber + " (" + Logger.RemoteService.SoftwareVersion + ")", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
                throw;
            }
        }

        private void licenseMenuItem_Click(object sender, EventArgs e)
        {
            LicenseForm licenseForm = new LicenseForm("dummy lic");
            licenseForm.ShowDialog();
        }

        private void toolsMenuItem_Click(object sender, EventArgs e)
        {
        }
        private void MainForm2_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
            }
            catch
            {
                throw;
            }
        }

        private void backupMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void UpdateTitle()
        {
            Text = windowTitle;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);

                // Terminates the process with exit code 0 after the base dispose, so disposing
                // this form also ends every other window and thread.
                Environment.Exit(0);
            }
            catch
            {
                throw;
            }
        }

        private void InitializeServices()
        {
            try
            {
                // Any exception here propagates out of the constructor, so the form is never
                // created.
                Logger.Current.InitializeServer();
            }
            catch
            {
                throw;
            }
        }
    }
}

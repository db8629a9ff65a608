/*
 * Runs the update on a background worker once the window is shown. After a short pause it deletes
 * the program's binaries and config files from the current directory, then extracts update.zip
 * over that directory, writing each step to updatelog.txt. DeleteFiles retries each file through
 * DeleteFile, and every entry path goes through GetPath before extraction. An extraction error is
 * rethrown so that the completion handler receives it, sets Program.fail and reports it before the
 * application exits.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace RallaTix
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Shown(object sender, EventArgs e)
        {
            // Starting the work from Shown means the "Installing update" label is already on
            // screen while files are being removed.
            backgroundWorker1.RunWorkerAsync();
        }

        private void CleanDLLs()
        {
            log("Cleaning up...");
 

            // Cleanup, update.zip and the log all resolve against the current directory.
            DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory());
            DeleteFiles(dir, "*.dll");
            DeleteFiles(dir, "*.exe");
            DeleteFiles(dir, "*.exe.config");
            DeleteFiles(dir, "*.dll.config");

        }

        private void DeleteFiles(DirectoryInfo dir, string pattern)
        {
            const int maxAttempts = 3;
            foreach (FileInfo file in dir.GetFiles(pattern))
            {
                // Only the exact name updater.exe is kept, and the comparison is case-sensitive.
                if (file.Name != "updater.exe")
                {
                    int attempt = 0;
                    bool success = false;
                    // Each file gets at most three attempts, and a 1-second sleep follows every
                    // failure, including the last one. A locked file therefore costs about 3
                    // seconds before it is left in place and the loop moves on.
                    while (!success && attempt < maxAttempts)
                    {
                        success = DeleteFile(file, attempt);
                        if (!success)
                        {
                            attempt++;
                            Thread.Sleep(1000);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false instead of throwing, so a file that can't be deleted never stops the
        /// update. The attempt number, 0 to 2, is written into the log line.
        /// </summary>
        private bool DeleteFile(FileInfo file, int attempt)
        {
            try
            {
                file.Delete();
            }
            catch (Exception ex)
            {
                log(String.Format("UNABLE TO DELETE ({0}) {1}: {2}", attempt, file.Name, ex.Message));
                return false;
            }
            return true;
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            
            log("Starting update...");
            System.Threading.Thread.Sleep(2000);
            CleanDLLs();

            log("Extracting new files...");

            try
            {
                ZipArchive archive = new ZipArchive(File.OpenRead("update.zip"));
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    // Each entry loses its first path segment, and existing files are overwritten.
                    // One failing entry stops the remaining ones, and the catch logs it and fails the update.
                    entry.ExtractRelativeToDirectory(".", GetPath( entry.FullName),true);
                }
            }
            catch (Exception ex)
            {
                log(ex.Message);
                log("Update failed!");
                // Rethrowing lets BackgroundWorker pass the exception to RunWorkerCompleted as
                // e.Error.
                throw;
            }

            log("Update finished!");
        }

        /// <summary>
        /// Drops the first path segment of an entry name. For "app/bin/x.dll" the split gives
        /// ["app","bin","x.dll"], so the result is "bin\x.dll" with the Windows separator. A name
        /// without a separator, such as "x.dll", comes back unchanged. The directory entry
        /// "app/sub/" becomes "sub\", and "app/" becomes the empty string.
        /// </summary>
        private string GetPath(string entryFullName)
        {
            string[] tmp = entryFullName.Split(new char[] {Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar});
            if (tmp.Length < 2)
            {
                return entryFullName;
            }

            return String.Join((new string(Path.DirectorySeparatorChar, 1)), tmp.Skip(1));
            
        }

        private void log(string message)
        {
            // Every line is timestamped, and the file is opened and closed on each call.
            File.AppendAllText("updatelog.txt", String.Format("{0}: {1}\n", DateTime.Now, message));
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // This flag stops Main from restarting the closed program once Application.Run
                // returns.
                Program.fail = true;
                MessageBox.Show("Update failed: " + e.Error.Message, "Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Application.Exit();
        }
    }
}

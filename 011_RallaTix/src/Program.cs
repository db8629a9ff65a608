/*
 * Entry point of an updater that is started with the process id of the program it replaces. It
 * asks that process to close, killing it if needed, then runs Form1 to replace the files, and
 * afterwards restarts the program unless Form1 set fail. Started without arguments, it only shows
 * a warning. ZipArchiveEx supplies the extension methods Form1 uses to write archive entries below
 * a directory. Errors are appended to updatelog.txt through the log overloads and the two global
 * exception handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace RallaTix
{
    static class Program
    {
        public static bool fail = false;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            // Both handlers are registered before any window is created, so exceptions from the
            // form and from other threads also reach the log.
            AppDomain.CurrentDomain.UnhandledException +=
CurrentDomain_UnhandledException;

            Application.ThreadException += Application_ThreadException;


            Application.CurrentCulture = new System.Globalization.CultureInfo("en-US");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string processName = null;
            try
            {
                // Any first argument starts the update, even one that is not a number. In that
                // case no process is closed and processName stays null, so nothing is restarted
                // afterwards.
                if (args.Length != 0)
                {
                    Int32 pid;
                    if (Int32.TryParse(args[0], out pid))
                    {
                        try
                        {
                            System.Diagnostics.Process p = null;

                            // Up to 25 rounds of a close request followed by a 100 ms wait, which
                            // is about 2.5 seconds in total plus lookup time.
                            for (int i = 0; i < 25; i++)
                            {
                                // GetProcessById throws ArgumentException when no process has this
                                // id, and the catch below treats that as the program being gone
                                // already. If this happens after a first round, processName was
                                // already recorded and the program is still restarted.
                                p = System.Diagnostics.Process.GetProcessById(pid);
                                if (p.HasExited)
                                {
                                    break;
                                }

                                // The name is taken while the process still exists; ".exe" is
                                // added so that it can be launched again by file name.
                                processName = p.ProcessName + ".exe";

                                p.CloseMainWindow();
                                if (p.WaitForExit(100))
                                {
                                    break;
                                }
                            }


                            // Reached only when every round timed out without the process exiting.
                            if (p != null && !p.HasExited)
                            {
                                //Try again by murder
                                p.Kill();
                                // Waits 5 seconds after the kill before Form1 starts deleting
                                // files.
                                System.Threading.Thread.Sleep(5000);

                            }
                        }
                        catch (ArgumentException ex)
                        {
                            log(ex, String.Format("Failed to close / terminate process with id {0}", pid));

                            //Not running, good
                        }
                    }

                    // Blocks until Form1's worker completes and calls Application.Exit.
                    Application.Run(new Form1());
                    try
                    {
                        if (processName != null && !fail)
                        {
                            // When the closed process was the old executable name and the new
                            // system executable exists after the update, the old executable and
                            // its config are deleted. The new name is then launched in its place.
                            if (processName.Trim().Equals("GalbeRia320.exe", StringComparison.InvariantCultureIgnoreCase) &&
                                File.Exists("GalbeRiaA320-System.exe"))
                            {
                                File.Delete(processName);
                                if (File.Exists("Galberia320.exe.config"))
                                {
                                    File.Delete("Galberia320.exe.config");
                                }
                                processName = "GalbeRiaA320-System.exe";
                            }
                            // A bare file name, resolved against the current directory.
                            System.Diagnostics.Process.Start(processName);
                        }
                        
                    }
                    catch (Exception ex)
                    {
                        // just to before on the safe side
                        MessageBox.Show("Update complete, please restart program");
                        log(ex);
                    }
                    // Returning here skips the Application.Exit call below, which is only reached
                    // on the warning path.
                    return;
                }
                else
                {
                    MessageBox.Show("This program is part of the GalbeRia-AR automatic updating system and cannot be run standalone.",
                        "GalbeRia-AR updater", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Application.Exit();

            }
            catch (Exception ex)
            {
                // Catches anything from the close, update and restart sequence that was not
                // handled above.
                MessageBox.Show("Failure during update: " + ex.Message);
                log(ex);
            }
        }

        /// <summary>
        /// Single-argument calls with an exception bind to this overload rather than to the one
        /// with the optional description. Unlike Form1's log, these entries carry no timestamp.
        /// </summary>
        private static void log(Exception ex)
        {
            string errorMessage = ex.Message + "\n" + ex.StackTrace + "\n";
            File.AppendAllText("updatelog.txt", errorMessage);

        }

        private static void log(Exception ex, string description = "")
        {
            string errorMessage = ex.Message + " " + description + "\n" + ex.StackTrace + "\n";
            File.AppendAllText("updatelog.txt", errorMessage);
        }

        private static void log(string description)
        {
            string errorMessage = description  + "\n";
            File.AppendAllText("updatelog.txt", errorMessage);
        }

        public static void Application_ThreadException(object sender,
           System.Threading.ThreadExceptionEventArgs e)
        {
            log(e.Exception);
        }

        /// <summary>
        /// Logs the exception and exits. Exit sits in finally, so it still runs if casting or
        /// writing the log throws.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender,
            UnhandledExceptionEventArgs e)
        {
            try
            {
                log((Exception)e.ExceptionObject);
            }
            finally
            {
                Application.Exit();
                
            }
        }
    }

    public static class ZipArchiveEx
    {
        /// <summary>
        /// Extracts an entry from a ZIP archive to a file. An exception is throw if the destination file already exists, unless specified.
        /// </summary>
        public static void ExtractToFile(this System.IO.Compression.ZipArchiveEntry source, string destinationFileName, bool overwrite)
        {
            if (source == null)
                throw new System.ArgumentNullException("source");
            if (destinationFileName == null)
                throw new System.ArgumentNullException("destinationFileName");

            // Create truncates an existing file, while CreateNew throws IOException if the file is
            // already there.
            System.IO.FileMode fileMode = overwrite ? System.IO.FileMode.Create : System.IO.FileMode.CreateNew;
            using (System.IO.Stream destination = new System.IO.FileStream(destinationFileName, fileMode, System.IO.FileAccess.Write, System.IO.FileShare.None, 4096, false))
            using (System.IO.Stream stream = source.Open())
                stream.CopyTo(destination);

            // The file keeps the modification time stored in the archive entry, not the time of
            // extraction.
            System.IO.File.SetLastWriteTime(destinationFileName, source.LastWriteTime.DateTime);
        }

        /// <summary>
        /// Extracts an entry from a ZIP archive into a directory, using the entry's relative path within the archive to recreate the directory structure.
        /// An exception is throw if the destination file already exists, unless specified.
        ///
        /// Exceptions are thrown for 'unsafe' paths ("C:\foo.exe" or "..\..\foo.exe").
        /// Specify directory names with a trailing slash ("Dir1\" not "Dir1").
        /// </summary>
        public static void ExtractRelativeToDirectory(this System.IO.Compression.ZipArchiveEntry source, string destinationDirectoryName, string sourcePath, bool overwrite)
        {
            if (source == null)
                throw new System.ArgumentNullException("source");
            if (destinationDirectoryName == null)
                throw new System.ArgumentNullException("destinationDirectoryName");

            // Note that this will give us a good DirectoryInfo even if destinationDirectoryName exists:
            System.IO.DirectoryInfo di = System.IO.Directory.CreateDirectory(destinationDirectoryName);
            string destinationDirectoryFullPath = di.FullName;
            // The trailing separator makes the prefix check below match a whole directory name, so
            // "C:\app\" is not a prefix of "C:\app2\x.dll".
            if (!destinationDirectoryFullPath.EndsWith("" + System.IO.Path.DirectorySeparatorChar))
                destinationDirectoryFullPath += System.IO.Path.DirectorySeparatorChar;

            // If sourcePath is rooted, Path.Combine returns it alone, and the check below rejects
            // it unless it lies under the destination.
            string fileDestinationPath = System.IO.Path.Combine(destinationDirectoryFullPath, sourcePath);

            // GetFullPath resolves ".." segments, so "C:\app\..\x.dll" becomes "C:\x.dll" and
            // fails the prefix check.
            string fileDestinationFullPath = System.IO.Path.GetFullPath(fileDestinationPath);
            if (!fileDestinationFullPath.StartsWith(destinationDirectoryFullPath, System.StringComparison.InvariantCultureIgnoreCase))
                throw new System.IO.IOException();

            // An empty file name means the path ends in a separator. For Form1 that is a path like
            // "sub\", or the destination itself when GetPath returned "".
            if (System.IO.Path.GetFileName(fileDestinationFullPath).Length == 0)
            {
                // It is a directory:
                if (source.Length != 0)
                    throw new System.IO.IOException();

                System.IO.Directory.CreateDirectory(fileDestinationFullPath);
            }
            else
            {
                // It is a file:
                

                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(fileDestinationFullPath));
                // Parent directories are created first, because the FileStream inside
                // ExtractToFile does not create them.
                source.ExtractToFile(fileDestinationFullPath, overwrite);
            }
        }
    }
}

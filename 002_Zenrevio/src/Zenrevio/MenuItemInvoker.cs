/*
 * Runs the program's self-update. It compares the update server's release element with
 * ObdeTro.ProtocolData, downloads release.zip, unpacks and starts an updater, and serves updater
 * and dll bytes to WCF callers through their callback channel. EditPane chooses a path from
 * keywordsMap.TheUpdateSchedule. When updating is allowed, it runs RegisterReference on a
 * background thread, which calls CopyImage, HideNetwork() and GenerateStream in that order. Status
 * text and progress go to an optional attached DatabaseContext through setters that marshal onto
 * its form's thread. BatchBuildMethod sets a cancel flag.
 */
using System;
using System.IO;
using System.Net;
using System.Xml.Linq;
using System.Linq;
using Ionic.Zip;
using System.Windows.Forms;
using System.Threading;
using BeldaLor;
using System.ServiceModel;
using CyvoTor;
using ZenreVio.Core;


namespace ZenreVio
{
    internal sealed class MenuItemInvoker : OutlineEventArgs
    {
        /// <summary>
        /// Optional UI target whose form, status label, progress bar and download button receive
        /// the updates. While it is null, status and progress are only stored.
        /// </summary>
        public DatabaseContext activePath;

        public string InsertNode => "release.zip";
        public const string namesAvailable = "update/release.zip";
      
        private string managerLength;
        /// <summary>
        /// Cancel flag, set by BatchBuildMethod and cleared by ToggleProject. While it is set,
        /// EditStream and NavigateConnection store their values without touching the UI, and
        /// HideNetwork(WebResponse, string) stops after the current chunk.
        /// </summary>
        private bool parentNames;

        /// <summary>
        /// Supplies TheUpdateSchedule, the CloseDisk wait flag, the user-agent suffix, and the
        /// AttachTemplate, DetachPciture and FormatContext calls used below.
        /// </summary>
        private readonly ToolboxTable keywordsMap;
        /// <summary>
        /// Download address of release.zip. CopyImage sets it once the release element is parsed,
        /// and HideNetwork() reads it.
        /// </summary>
        private string generatorAvailable;

        private bool pathDisposed;

        /// <summary>
        /// Download button visibility. The value is stored and pushed to the button through
        /// OrderMenuItem, regardless of the cancel flag.
        /// </summary>
        private bool FormatXmlFile
        {
            get
            {
                return pathDisposed;
            }
            set
            {
                pathDisposed = value;
                OrderMenuItem(new System.Action(() => activePath.getDownloadButton.Visible = value));
            }
        }

        /// <summary>
        /// Download progress in percent; null hides the progress bar. The value is stored even when
        /// no UI is attached or the cancel flag is set, so SortDeployment can replay it later.
        /// </summary>
        private System.Nullable<int> NavigateConnection
        {
            get
            {
                return namesInitialized;
            }
            set
            {
                namesInitialized = value;
                DatabaseContext context = activePath;
                if (!parentNames)
                {
                    if (context != null)
                    {
                        System.Action act = new System.Action(() =>
                        {
                            ProgressBar progressBar = context?.getProgressBar;
                            if (progressBar != null)
                            {
                                if (!value.HasValue)
                                {
                                    progressBar.Visible = false;
                                    return;
                                }
                                progressBar.Visible = true;
                                progressBar.Value = value.Value;
                            }
                        });
                        OrderMenuItem(act);
                    }
                }
            }
        }

        /// <summary>
        /// Created only when LoadMethod is ZenreVio. CloseView's non-A320 branch and EditRegistry
        /// use it.
        /// </summary>
        private ProcessSet parentVersion;

        /// <summary>
        /// Updater mode. In this mode RegisterReference skips CopyImage, checks through an
        /// EmulatorTree instead, and neither downloads nor unpacks anything.
        /// </summary>
        private readonly bool propStoreLength;

        private Thread dataAvailable;

        private System.Nullable<int> namesInitialized;

        #region Update Methods
        /// <summary>
        /// The first argument becomes propStoreLength (updater mode) and the second becomes
        /// keywordsMap. Leftover updater executables in the working directory are deleted first,
        /// with any error ignored. Then the simulator setting is checked: BothSims throws, and
        /// ZenreVio creates the ProcessSet.
        /// </summary>
        public MenuItemInvoker(bool parentVersion, ToolboxTable propStoreLength) 
        {
            this.propStoreLength = parentVersion;
            this.keywordsMap = propStoreLength;          
            
            // delete update files
            // won't know if it succeeds at this point
            try
            {
                if (File.Exists("ProSim-Updater\\ProSimUpdater.exe"))
                {
                    File.Delete("ProSim-Updater\\ProSimUpdater.exe");
                }
                if (File.Exists("RallaTixr.exe"))
                {
                    File.Delete("RallaTixr.exe");
                }
            }
            catch { }
        

            if (PcitureStack.LoadMethod == PcitureStack.Simulator.BothSims)
            {
                throw new System.Exception("Fatal Error: Unknown Program! Aborting...\n");
            }
            
            if (PcitureStack.LoadMethod == PcitureStack.Simulator.ZenreVio)
            {
                this.parentVersion = new ProcessSet();
            }
          
        }

        /// <summary>
        /// Attaches a UI and replays the stored state onto it.
        /// </summary>
        public void SortDeployment(DatabaseContext context)
        {
            activePath = context;
            if (context != null)
            {
                // Assigning EditStream and NavigateConnection to themselves runs their setters,
                // which push the stored values to the label and progress bar. The download button
                // is set directly rather than through OrderMenuItem, so that line runs on the
                // calling thread.
                EditStream = EditStream;

                // Set the progress bar's value
                NavigateConnection = NavigateConnection;

                // Set the visibility of the download button
                context.getDownloadButton.Visible = FormatXmlFile;
            }
        }

        /// <summary>
        /// Runs act on the attached form's UI thread. The update is dropped when no context is
        /// attached or the form's handle does not exist yet. Calls from other threads use Invoke,
        /// which waits for the UI thread, and are skipped once the form is disposing.
        /// ObjectDisposedException is caught because the form can close between the check and the
        /// Invoke.
        /// </summary>
        private void OrderMenuItem(System.Action act)
        {
            if (activePath == null) 
                return;

            System.Windows.Forms.Form form = activePath.getTheForm;

            if (!form.IsHandleCreated)
                return;

            if (form.InvokeRequired)
            {
                if (!form.IsDisposed && !form.Disposing)
                {
                    try { form.Invoke(new MethodInvoker(act)); }
                    catch (ObjectDisposedException) { }
                }
            }
            else
            {
                act();
            }
        }

        /// <summary>
        /// Current status text. The setter stores it and, unless cancelled and when a UI is
        /// attached, writes it to the status label on the UI thread.
        /// </summary>
        public string EditStream
        {
            get
            {
                return managerLength;
            }
            set
            {
                managerLength = value;
                if (!parentNames)
                {
                    if (activePath != null)
                    {
                        OrderMenuItem(new System.Action(() =>
                        {
                            Label label = activePath?.getStatus;
                            if (label != null)
                            {
                                label.Text = value;
                            }
                        }));
                    }
                }
            }
        }

        // major: new multiplayer / new features / new behaviour
        // minor: new features / new behaviour
        // build: bug fixes
        // beta yes/no: patches / hotfixes
        internal static System.Nullable<bool> DisconnectTextFile(int parentVersion, int propStoreLength, bool keywordsMap, int dataAvailable)
        {
            // Compares a server version (parentVersion is major, propStoreLength minor,
            // keywordsMap beta, dataAvailable build) with ObdeTro.ProtocolData. Each part maps to
            // -1, 0 or 1 as it is lower than, equal to or higher than the ProtocolData value. The
            // result is null for an exact match including beta. It is true when the server is
            // higher at the first differing level, or offers a non-beta of the same major.minor
            // while ProtocolData is beta. Otherwise it is false.
            int xmlVariant = parentVersion == ObdeTro.ProtocolData.majorRelease ? 0 : parentVersion < ObdeTro.ProtocolData.majorRelease ? -1 : 1;
            int xmlPatch = propStoreLength == ObdeTro.ProtocolData.minorRelease ? 0 : propStoreLength < ObdeTro.ProtocolData.minorRelease ? -1 : 1;
            int xmlBuild = dataAvailable == ObdeTro.ProtocolData.build ? 0 : dataAvailable < ObdeTro.ProtocolData.build ? -1 : 1;
           
            if (xmlVariant == 0 && xmlPatch == 0 && xmlBuild == 0 && keywordsMap == ObdeTro.ProtocolData.beta)
            {
                return null;
            }
            // Example: ProtocolData 3.4 build 0 against server 3.5 build 0 gives xmlVariant 0 and
            // xmlPatch 1, so true. Server 4.0 against 3.9 gives xmlVariant 1, so true whatever the
            // minor.
            if (xmlVariant > 0 || (xmlVariant == 0 && xmlPatch > 0) || (xmlVariant == 0 && xmlPatch == 0 && xmlBuild > 0))
            {
                return true;
            }
            else if (xmlVariant == 0 && xmlPatch == 0 && !keywordsMap && ObdeTro.ProtocolData.beta)
            {
                // Example: ProtocolData 3.4 beta against server 3.4 non-beta fails the exact-match
                // test on beta, and no part is higher, so this branch returns true whatever the
                // builds. A server beta against a ProtocolData non-beta of the same version
                // returns false.
                return true;
            }
            else
            {
                return false;
            }
        }

        // based on Update Server Version
        public void RegisterReference()
        {
            // While retValAlways stays true, the finally block calls keywordsMap.AttachTemplate.
            // That covers every early return (no newer version, update declined) and any exception
            // raised before the user accepts.
            bool retValAlways = true;

            try
            {
                // Outside updater mode the server's release element decides. CopyImage also sets
                // the download address that HideNetwork() needs.
                if (!propStoreLength) // the automatic updater checks only data and not version (version is dependent on installer)
                {
                    int major, minor;
                    bool retVal = CopyImage(out major, out minor); // check if new version exists
                    if (!retVal)
                    {
                        return; // no new version
                    }
                }
                // Polls every 4 seconds, with no time limit, until keywordsMap.CloseDisk becomes
                // true. This runs on the background thread started by EditPane.
                while (!keywordsMap.CloseDisk) // wait until an update is allowed
                {
                    Thread.Sleep(4000); // wait for 4 seconds
                }


                // In updater mode the version check runs here instead, after the wait, through a
                // new EmulatorTree.
                if (propStoreLength)
                { // updater stuff
                    EditorList ros = new EmulatorTree().CloseDisk(Core.BookmarkFactory.DetachPciture());  
                    if (!ros.NewerVersionAvailable)
                        return; // no new version
                }

                // Only schedule 1 asks the user; other positive values update without a prompt.
                // Declining shows the download button.
                if (keywordsMap.TheUpdateSchedule == 1)
                {
                    if (MessageBox.Show("A new version is available. Upgrade?\n", "Upgrade Request", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    {
                        this.FormatXmlFile = true;
                        return; // update denied
                    }
                }

                // From here on, finally no longer calls AttachTemplate, even if the download or
                // the unpacking throws.
                retValAlways = false;

                if (!propStoreLength)
                { //if this is not part of the updater
                    if (activePath == null)
                    { //if this is a bootstrap launch
                        this.keywordsMap.DetachPciture(); // to supply the StatusBox
                    }
                    // HideNetwork() writes release.zip to the working directory and GenerateStream
                    // reads it from there, so their order matters.
                    this.HideNetwork();
                    this.GenerateStream();
                }
                else
                { // updater from completed package
                    this.keywordsMap.DetachPciture();
                }
            }
            catch (Exception e)
            {

                EditStream = "Exception found while checking for update:\n" + e.Message;
                // The exception text goes both to the status label and to
                // keywordsMap.FormatContext with a red status.
                keywordsMap.FormatContext(StatusBarStatus.Red, EditStream, false);
                
            }
            finally
            {
                try
                {
                    // Exceptions thrown by AttachTemplate itself are ignored.
                    if (retValAlways)
                        this.keywordsMap.AttachTemplate();
                }
                catch { }
            }

            return;
        }

        public void EditPane()
        {

            // The three tests on TheUpdateSchedule are independent. Below zero, only the message
            // and the download button are shown. At zero, they are shown and then AttachTemplate
            // is called. Above zero, RegisterReference starts on a background thread and the
            // method returns, so the process can exit without waiting for that thread.
            if (keywordsMap.TheUpdateSchedule <= 0)
            {
                EditStream = ("Bootstrap not allowed to run with no connection or FS9 running!\n");
                FormatXmlFile = true;
            }
            if (keywordsMap.TheUpdateSchedule > 0)
            {
                dataAvailable = new Thread(() => RegisterReference()) { IsBackground = true };
                dataAvailable.Start();
                return;
            }

            if (keywordsMap.TheUpdateSchedule == 0)
            {          
                try { keywordsMap.AttachTemplate(); }
                catch { }
            }
           
         
        }

        #endregion

        #region Update Methods for Server Side WCF Connection

        /// <summary>
        /// Requests a release file by POST and streams the response into filename, returning false
        /// when cancelled. The cancel flag is cleared first, so an earlier BatchBuildMethod does
        /// not stop this download.
        /// </summary>
        public bool ToggleProject(ReleasesData profile, string filename)
        {
            EditStream = "Retrieving Update Server Data ...\n";
            this.parentNames = false;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ProSimProperties.REQ_RELEASE_DOWNLOAD_V3_4_URL);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";

            // BuilderFactory.DisableDisk turns the active licenses' activation keys into one
            // value. That value is formatted into a single quoted element of the ActivationKeys
            // array.
            var activations = new BuilderFactory().DisableDisk(CyvoTor.LicenseManager.Instance.LicenseInfo.ActiveLicenses.Select(item => item.ActivationKey));

            // Doubled braces are literal braces in string.Format, and the four values fill {0} to
            // {3}. ASCII encoding turns any non-ASCII character into '?'.
            byte[] data = System.Text.Encoding.ASCII.GetBytes(string.Format("[{{\"ReleaseName\": \"{0}\",\"FileName\": \"{1}\",\"ReleaseId\":\"{2}\",\"ActivationKeys\":[\"{3}\"]}}]", new object[] { profile.Name, profile.FileName, profile.Id, activations }));
            // ContentLength must match the body's byte count and be set before GetRequestStream is
            // called.
            request.ContentLength = data.Count();

            using (Stream stream = request.GetRequestStream())
            {
                // Send the data.
                stream.Write(data, 0, data.Count());
                stream.Close();
                // The response is read inside the using block, after the request stream has been
                // closed.
                return this.HideNetwork(request.GetResponse(), filename);
               
            }
        }

        /// <summary>
        /// Asks the server for its release element and returns the server's major and minor through
        /// the out parameters. It returns true only when DisconnectTextFile returns true. An equal
        /// version (null) or an older one (false) returns false and shows the newest release. Any
        /// exception, including a missing element or attribute, sets both outputs to 0, shows a
        /// not-available status, and returns false.
        /// </summary>
        public bool CopyImage(out int major, out int minor)
        {
            EditStream = "Retrieving Update Server Data ...\n";
            
            try
            {
                string INI_PATH = ProSimProperties.REQ_RELEASE_UPDATE_V3_4_URL;
                // The request goes to the update address with a fixed suffix appended. The user
                // agent is the fixed text plus keywordsMap.DisableDisk().
                HttpWebRequest request = ((HttpWebRequest)WebRequest.Create(INI_PATH + "-proSim-updater/1.0)\n"));
                request.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                request.UserAgent = "ZenreVio - UpdateQuery";
                var hreq = request;
                hreq.UserAgent += this.keywordsMap.DisableDisk();

                using (WebResponse response = request.GetResponse())
                {
                    using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                    {
                        XElement ele = XDocument.Parse(sr.ReadToEnd()).Descendants("release").FirstOrDefault();
              
                        // Stored before the version test, so the address is set even when the test
                        // then returns false.
                        this.generatorAvailable = INI_PATH + "-xml/" + ele.Attribute("url").Value;
                        major = Int32.Parse(ele.Attribute("major").Value);
                        minor = Int32.Parse(ele.Attribute("minor").Value);
                        bool beta = Boolean.Parse(ele.Attribute("beta").Value);

                        bool? retVal = DisconnectTextFile(major, minor, beta, 0);
                        if (retVal != true)
                        {
                            EditStream = "Newest available release: " + ObdeTro.ProtocolData.release + ".";
                            return false;
                        }

                        EditStream = "Newest available release: " + ObdeTro.ProtocolData.release + "\\" + major + "\\" + minor + ".\n";                        
                    }
                }
                return true;
            }
            catch      
            {                
                // Out parameters must be assigned on every path, so the catch sets both to 0.
                minor = major = 0;
                EditStream = "Update Server currently not available!\nAborting ...\n";
            }
            return false;
        }

        /// <summary>
        /// Unpacks and starts the updater from the release.zip that HideNetwork() saved in the
        /// working directory. Its RallaTixr.exe entry is itself read as a zip archive, and each
        /// inner entry is extracted into the working directory, overwriting existing files. The dll
        /// entry for the current simulator (the primary name, else the fallback) is written to the
        /// path held in text. RallaTixr.exe is then started with this process's id as its argument.
        /// </summary>
        public void GenerateStream()
        {
            string text = "ProSim-Updater\\ProSimUpdater.exe";
            EditStream = "Downloading ProSim-Updater ...\n";
            
            ZipFile zipFile = new ZipFile("release.zip");
            ZipEntry zipEntry = zipFile["RallaTixr.exe"];
            if (zipEntry == null)
            {
                throw new Exception("ProSim-Updater.exe not found!\n");
            }
            // The buffer is exactly the entry's uncompressed size, and a MemoryStream over a fixed
            // array cannot grow, so Extract fills it completely.
            byte[] array = new byte[(int)zipEntry.UncompressedSize];
            zipEntry.Extract(new MemoryStream(array));

            using (ZipFile updaterZip = ZipFile.Read(new MemoryStream(array)))
            {
                foreach (ZipEntry entry in updaterZip)
                {
                    // Each name is resolved against the working directory. A name that leads
                    // outside it aborts the unpacking with an exception, and entries already
                    // extracted stay in place.
                    if (!IsInsideFolder(".", entry.FileName))
                    {
                        throw new Exception(String.Format("Invalid entry '{0}' in ProSim-Updater package!\n", entry.FileName));
                    }
                    entry.Extract(".", ExtractExistingFileAction.OverwriteSilently);
                }
            }
            
            // A null pair ends the method before the dll is written or the updater is started.
            Tuple<string, string> tupledll = MenuItemInvoker.ProcessDirectory();
            if (tupledll == null)
                return;

            ZipEntry zipFile2 = zipFile[tupledll.Item1];
            if (zipFile2 == null)
            {
                zipFile2 = zipFile[tupledll.Item2];
                if (zipFile2 == null)
                {
                    throw new Exception(String.Format("DLL '{0}' not found and '{1}' unavailable as well!\n", tupledll.Item1, tupledll.Item2));
                }
            }
            using (FileStream fileStream = new FileStream(text, FileMode.Create))
            {
                zipFile2.Extract(fileStream);
                fileStream.Close();
            }
            // Started only after every file has been written.
            System.Diagnostics.Process.Start("RallaTixr.exe", System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
        }

        /// <summary>
        /// Normalises both paths to full form, which resolves '..' and rooted names, then compares
        /// them case-insensitively. The trailing separator on root stops a sibling such as
        /// C:\app2\x from matching root C:\app. Example: base '.' in C:\app gives root C:\app\.
        /// Entry lib\a.dll gives C:\app\lib\a.dll, which is true. Entry ..\a.dll gives C:\a.dll,
        /// which is false. A rooted D:\a.dll replaces the root in Path.Combine, which is false.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string entryName)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string target = Path.GetFullPath(Path.Combine(root, entryName));
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Picks the default package for the current simulator: A320 under the A320 setting,
        /// otherwise E737_400CFMi. It returns that package's dll name pair, or null when
        /// IncreaseQueue rejects it.
        /// </summary>
        public static Tuple<string, string> ProcessDirectory()
        {
            Tuple<string, string> tupledll;
            // in case of default return null
            if (PcitureStack.LoadMethod == PcitureStack.Simulator.ProSimA320)
            {
                if (!IncreaseQueue(PackageEnum.A320, out tupledll))
                    return null;
            }
            else
            { // default
                if (!IncreaseQueue(PackageEnum.E737_400CFMi, out tupledll))
                    return null;
            }

            return tupledll;
        }

        /// <summary>
        /// Service-side handler. Given the caller's version and package, it sends updater and dll
        /// bytes from release.zip back over the callback channel. Only an exact version match from
        /// DisconnectTextFile stops here; true and false both continue. Nothing is sent when
        /// release.zip is missing, the package is unknown or an entry is absent, and every
        /// exception is swallowed.
        /// </summary>
        public void CloseView(PackageEnum package, int prepUpdate, int tgdSpac, bool tgdComb, int dataUpdate)
        {
            try
            {
                // OperationContext.Current is only set inside a WCF operation. Outside one, this
                // line throws and the catch ends the call.
                IUpdaterCallback callback = OperationContext.Current.GetCallbackChannel<IUpdaterCallback>();
     
                System.Nullable<bool> retVal = DisconnectTextFile(prepUpdate, tgdSpac, tgdComb, dataUpdate);
                if (retVal == null)
                {
                    return;
                }

                if (File.Exists("release.zip"))
                {
                    byte[] updaterData;
                    byte[] dllData;
                    Tuple<string, string> tupledll;
                    if (!IncreaseQueue(package, out tupledll))
                        return; //package not found, aborting
            
                    ZipFile fromZip = new ZipFile("release.zip");

                    // The outer release.zip must contain a nested archive also named release.zip.
                    // The updater is taken from that inner archive, while the dll comes from the
                    // outer one.
                    ZipEntry releaseZip = fromZip["release.zip"];
                    if (releaseZip == null)
                    {
                        BeldaLor.Log.log("ERROR", string.Format("file not found in release.zip {0}\n", global::App.Naming.PackageEnumExtensions.GetPackageName(package)), false);
                        return;
                    }
           
                    ZipEntry fileToZip = fromZip[tupledll.Item1];
                    if (fileToZip == null)
                    {
                        fileToZip = fromZip[tupledll.Item2];
                        if (fileToZip == null)
                        {
                            BeldaLor.Log.log("ERROR", string.Format("file not found in release.zip {0} dll: {1} ;dll_old: {2}\n", global::App.Naming.PackageEnumExtensions.GetPackageName(package), tupledll.Item1, tupledll.Item2), false);
                            return;
                        }
                    }
                    // Success is logged with the same ERROR tag as the failures.
                    BeldaLor.Log.log("ERROR", string.Format("found file in release.zip {0} dll: {1}\n", global::App.Naming.PackageEnumExtensions.GetPackageName(package), fileToZip.FileName), false);

                    byte[] releaseZipBuffer = new byte[(int)releaseZip.UncompressedSize];
                    releaseZip.Extract(new MemoryStream(releaseZipBuffer));
                    // The inner archive is read from memory, so no temporary file is written.
                    ZipFile releaseZipStream = ZipFile.Read(new MemoryStream(releaseZipBuffer));
                    ZipEntry updaterInReleaseZip = releaseZipStream["RallaTixr.exe"];
                    updaterData = new byte[(int)updaterInReleaseZip.UncompressedSize];
                    dllData = new byte[(int)fileToZip.UncompressedSize];
                    using (MemoryStream updaterStream = new MemoryStream(updaterData))
                    {
                        updaterInReleaseZip.Extract(updaterStream);
                    }
                    using (MemoryStream dllStream = new MemoryStream(dllData))
                    {
                        fileToZip.Extract(dllStream);
                    }
                    // Under the A320 setting, the bytes are delivered on a thread-pool thread,
                    // with the callback passed as state and any error in update ignored. Other
                    // simulators hand a ProcessSet.TextFileLoader to parentVersion, which exists
                    // only when LoadMethod is ZenreVio.
                    if (PcitureStack.LoadMethod == PcitureStack.Simulator.ProSimA320)
                    {
                        bool queued = ThreadPool.QueueUserWorkItem(state =>
                        {
                            try
                            {
                                ((IUpdaterCallback)state).update(updaterData, dllData);
                            }
                            catch { }
                        }, callback);
                    }
                
                    else
                    {
                        this.parentVersion.FormatContext(new ProcessSet.TextFileLoader(callback, updaterData, dllData));
                    }
                }
            }
            catch { }
        }
      

        // Add new airplane versions here as constants
        private static bool IncreaseQueue(PackageEnum package, out Tuple<string, string> tuple)
        {
            // Maps a package to its dll entry names: Item1 is looked up first and Item2 is the
            // fallback. Which packages are valid depends on LoadMethod, so an A320-family package
            // under the default setting is logged and rejected. On false the tuple stays null.
            tuple = null;
            if (PcitureStack.LoadMethod == PcitureStack.Simulator.ProSimA320)
            {
                switch (package)
                {
                    
                    case PackageEnum.A320:                      
                        tuple = new Tuple<string, string>("ProSimA320.dll", "A320Core.dll");
                        break;
                    case PackageEnum.A321:
                        tuple = new Tuple<string, string>("ProSimA321.dll", "A321Core.dll");
                        break;
                    case PackageEnum.A319:
                        tuple = new Tuple<string, string>("ProSimA319.dll", "A319Core.dll");
                        break;
                    case PackageEnum.A320_232:
                        tuple = new Tuple<string, string>("ProSimA320_232.dll", "A320_232Core.dll");
                        break;              
                    case PackageEnum.A320_NEO:
                        tuple = new Tuple<string, string>("ProSimA320_NEO.dll", "A320_NEOCore.dll");
                        break;                   
                    default:                    
                        BeldaLor.Log.log("ERROR", string.Format("Update failed due to unknown request: {0}\n",(int)package),false);
                        return false;
                };
            }
            else
            { // default : ZenreVio
                switch (package)
                {
                    case PackageEnum.E737_400CFMi:                       
                        tuple = new Tuple<string, string>("ZenreVio_Full.dll", "alamoCore.dll");
                        break;
                 
                    case PackageEnum.E737_NEO:
                        tuple = new Tuple<string, string>("ZenreVio_NEO.dll", "NEOCore.dll");
                        break;
                    case PackageEnum.R767_400ER_ADV:
                        tuple = new Tuple<string, string>("ProSim767_Full.dll", "coreR762.dll");
                        break;
                    case PackageEnum.R767_320HGW_ADV:
                        tuple = new Tuple<string, string>("ProSim767_320_HGW.dll", "coreR762B.dll");
                        break;
                    case PackageEnum.R777_200LR_ADV:
                         tuple = new Tuple<string, string>("ProSim777_Full.dll", "coreR777.dll");
                        break;
                    
                    default:
                        BeldaLor.Log.log("ERROR", String.Format("Update failed due to unknown request: {0}!\n",(int)package),false);
                        return false;
                };
            }

            return true;
        }

        public void BatchBuildMethod()
        {
            // Requests cancellation; see parentNames for what the flag stops.
            this.parentNames = true;
        }

        

        /// <summary>
        /// Downloads the address stored by CopyImage into release.zip in the working directory.
        /// </summary>
        public void HideNetwork()
        {
            EditStream = "Downloading main update file ...\n";
            FreeNode(generatorAvailable, "release.zip");
        }

        /// <summary>
        /// Streams the response body into the file named by propStoreLength in reads of up to
        /// 268800 bytes. It continues until at least ContentLength bytes have arrived, the stream
        /// ends, or the cancel flag is seen after a chunk is written. Progress and status are
        /// updated after each chunk. A cancelled download's partial file is deleted and false is
        /// returned.
        /// </summary>
        private bool HideNetwork(WebResponse parentVersion, string propStoreLength)
        {
            // Creates the KeyboardBridge.SourcePage folder if it is missing.
            if (!Directory.Exists(KeyboardBridge.SourcePage))
            {
                Directory.CreateDirectory(KeyboardBridge.SourcePage);
            }
            using (FileStream fileStream = new FileStream(propStoreLength, FileMode.Create))
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(fileStream))
                {
                    int num = (int)parentVersion.ContentLength;
                    int num2 = num;
                    byte[] array = new byte[268800];
                    int num3 = 0;
                    string str = (num2 / 1024) + " Kbytes total.\n";
                    using (Stream responseStream = parentVersion.GetResponseStream())
                    {
                        while (num > 0)
                        {
                            int num4 = responseStream.Read(array, 0, 268800);
                            if (num4 <= 0)
                            {
                                break;
                            }
                            binaryWriter.Write(array, 0, num4);
                            num -= num4;
                            num3 += num4;
                            if (parentNames)
                            {
                                break;
                            }
                            // Example: a ContentLength of 537600 gives 50 after the first full
                            // chunk and 100 after the second, and the status then reads 525 Kbytes
                            // of 525 Kbytes total.
                            this.NavigateConnection = new System.Nullable<int>((int)(100f * ((float)num3 / (float)num2)));
                            object[] createControl = new object[4];
                            createControl[0] = " Downloading ...\n";
                            createControl[1] = num3 / 1024;
                            createControl[2] = " Kbytes of ";
                            createControl[3] = str;
                            this.EditStream = string.Concat(createControl);
                        }
                    }
                    // Hides the progress bar however the loop ended.
                    this.NavigateConnection = null;
                }
            }
            if (parentNames)
            {
                File.Delete(propStoreLength);
            }
            return !parentNames;
        }

        /// <summary>
        /// Downloads a URL fully into memory, then writes it to propStoreLength. The buffer is
        /// sized from the response's ContentLength. Each Read continues at offset num3 for the
        /// remaining num bytes, and progress and status update after each read. The cancel flag is
        /// not checked here.
        /// </summary>
        public void FreeNode(string parentVersion, string propStoreLength)
        {
            WebResponse response = WebRequest.Create(parentVersion).GetResponse();
            int num = (int)response.ContentLength;
            int num2 = num;
            byte[] array = new byte[num];
            int num3 = 0;
            string str = (num2 / 1024) + " Kbytes total.\n";
            int contentSource;
            while (num > 0)
            {

                contentSource = response.GetResponseStream().Read(array, num3, num);


                if (contentSource <= 0)
                {
                    break;
                }
                num -= contentSource;
                num3 += contentSource;
                // Example: with 2048000 bytes expected and 1024000 read, progress is 50 and the
                // status shows 1000 Kbytes of 2000 Kbytes total.
                this.NavigateConnection = new System.Nullable<int>((int)(100f * ((float)num3 / (float)num2)));
                object[] createControl = new object[4];
                createControl[0] = " Downloading ...\n";
                createControl[1] = num3 / 1024;
                createControl[2] = " Kbytes of ";
                createControl[3] = str;
                this.EditStream = string.Concat(createControl);
            }

            this.NavigateConnection = null;


            if (!Directory.Exists(KeyboardBridge.SourcePage))
            {
                Directory.CreateDirectory(KeyboardBridge.SourcePage);
            }
            // The file is written only after the whole body has been read, so an exception during
            // the download leaves no file.
            File.WriteAllBytes(propStoreLength, array);
        }



        /// <summary>
        /// Calls ProcessSet.DetachPciture. parentVersion is null unless LoadMethod was ZenreVio at
        /// construction.
        /// </summary>
        public void EditRegistry()
        {
            parentVersion.DetachPciture();
        }
        #endregion
    }
}

/*
 * Runs scripted instruction lists read from instructions.xml in the working directory and serves
 * an HTML status page for them. setup starts a file watcher, and each change reloads the file into
 * two lookups: step lists keyed by id, and named reusable blocks keyed by tag and name. A request
 * carrying index picks a list and resets the run state. ViewResource then walks the list's child
 * elements in order, adding addins, checking or setting simulation values, arming failures or
 * storing a message, and it stops early when a check fails or an abort step is reached. Other
 * requests skip the current step, long-poll for progress changes or render the page from the
 * shared progress and abort fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;
using ObdeTro;
using GalveVio;


namespace ZenreVio
{
    internal sealed class ProcessFactory : ProcessQueue
    {
        /// <summary>
        /// Static handle to the most recently constructed instance; each constructor call
        /// overwrites it, so with several instances only the last one is reachable here.
        /// </summary>
        public static ProcessFactory keywordsCount { get { return parentVersion; } set { parentVersion = value; } }

        private static ProcessFactory parentVersion;

        public ProcessFactory()
        {
            parentVersion = this;
        }

        /// <summary>
        /// Static text that DeployStub places into the page head between the ActivatorStream
        /// fragments; empty by default.
        /// </summary>
        public static string keywordsMap = "";
        public static string dataAvailable = "";
        public static string activePath = "";

        /// <summary>
        /// Count of steps advanced in the current run; QuoteWindow sets it to zero when a list
        /// starts and AttachRegistry raises it.
        /// </summary>
        public int progress
        {
            get { return childSession; }
            set { childSession = value; }
        }

        private const string registryFile = "instructions.xml";

        /// <summary>
        /// Watches the working directory for writes to registryFile and triggers a reload; created
        /// only in setup.
        /// </summary>
        private FileSystemWatcher propStoreLength;

        /// <summary>
        /// Current step of the running list, or null when no list is running or the last step has
        /// been passed.
        /// </summary>
        private XElement namesAvailable;

        /// <summary>
        /// Text of the latest message step, shown as a link by CloseSymbol; it stays until another
        /// message step replaces it.
        /// </summary>
        private string pathDisposed = null;

        /// <summary>
        /// While set, armed failures outlive a step and the page shows the view buttons. No code in
        /// the source sets it.
        /// </summary>
        private bool HideNetwork = false;

        /// <summary>
        /// Instruction lists: each image element with an id attribute, keyed by that id. Access is
        /// guarded by locking this dictionary because the watcher reloads it from a thread-pool
        /// thread.
        /// </summary>
        private Dictionary<string, XElement> managerLength = new Dictionary<string, XElement>();
        /// <summary>
        /// Reusable blocks, keyed first by element tag and then by name attribute; a step with a
        /// link attribute pulls its children from here.
        /// </summary>
        private Dictionary<string, Dictionary<string, XElement>> parentNames = new Dictionary<string, Dictionary<string, XElement>>();
        private int childSession = 0;
        /// <summary>
        /// Number of steps in the running list, used as the divisor of the displayed percentage.
        /// </summary>
        private int activeMessage = 0;
        /// <summary>
        /// Set by an abort step and cleared whenever the run advances or restarts; while set it
        /// adds 100 to FreeNode so that polling clients see a change.
        /// </summary>
        private bool messageHandle = false;
        /// <summary>
        /// While this holds entries, advancing does not count toward progress; it is emptied when a
        /// list starts.
        /// </summary>
        private Stack<ControlResolver> generatorAvailable = new Stack<ControlResolver>();
        /// <summary>
        /// Collects addin steps through EditAddin and is handed to SortStub when a new list starts.
        /// </summary>
        private VectorType namesInitialized = new VectorType();

        /// <summary>
        /// Value reported to pollers and on the status line: the step count, plus 100 while
        /// aborted. With 3 steps done and an abort, it gives 103, which a client holding 3 sees as
        /// a change.
        /// </summary>
        private int FreeNode
        {
            get { return progress + (messageHandle ? 100 : 0); }
        }

        #region PrivateFunctions

        /// <summary>
        /// Rebuilds both lookups from the file. Both are cleared before loading, so a missing file
        /// leaves them empty without any message, while a parse error shows a dialog. Later
        /// duplicates of an id, or of a tag and name pair, overwrite earlier ones.
        /// </summary>
        private void EditRegistry()
        {
            try
            {
                lock (managerLength)
                {
                    managerLength.Clear();
                    parentNames.Clear();
                    XDocument timerMap = XDocument.Load(registryFile);
                    // Descendants finds image elements at any depth, not only top-level ones.
                    foreach (var vectorFont in timerMap.Descendants("image"))
                    {
                        var symbolSettings = vectorFont.Attribute("id");
                        if (symbolSettings != null)
                        {
                            managerLength[symbolSettings.Value] = vectorFont;
                        }
                    }

                    // Every element with a name attribute is indexed under its own tag name, image
                    // elements included.
                    foreach (var format in timerMap.Descendants())
                    {
                        if (format.Attribute("name") != null)
                        {
                            var tagLimit = format.Name.LocalName;
                            var serverId = format.Attribute("name").Value;
                            if (!parentNames.ContainsKey(tagLimit))
                            {
                                parentNames[tagLimit] = new Dictionary<string, XElement>();
                            }
                            parentNames[tagLimit][serverId] = format;
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
            }
            catch (Exception ee)
            {
                DialogResult result = MessageBox.Show($"Error loading in the config:\r\n\r\n{ee.Message}", @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Executes steps from namesAvailable onward until the list ends, a check fails or an abort
        /// step is hit. A failed check returns without advancing, so the next call evaluates the
        /// same step again, and a caller can repeat until the simulation reaches the expected
        /// state. Tags the switch does not match are skipped and still advance.
        /// </summary>
        public void ViewResource()
        {
            //no instructions
            if (namesAvailable == null)
            {
                return;
            }

            bool keepdoingstuff = true;

            do
            {
                string commandTime = namesAvailable.Name.LocalName;
                var commandEntry = namesAvailable.Attribute("link");

                XElement commandTemplate;
                // A linked step is copied and given the children of the block with the same tag
                // and that name, so <image link="x"> takes the items of <image name="x">. Working
                // on the copy leaves the loaded document unchanged. A missing block throws out of
                // this method.
                if (commandEntry != null)
                {
                    var scanIndex = commandEntry.Value;
                    if (!parentNames.ContainsKey(commandTime) || !parentNames[commandTime].ContainsKey(scanIndex))
                    {
                        throw new Exception($"Unable to locate instruction with name: {scanIndex}");
                    }

                    commandTemplate = new XElement(namesAvailable);
                    commandTemplate.Add(parentNames[commandTime][scanIndex].Elements());
                }
                else
                {
                    commandTemplate = namesAvailable;
                }

                switch (commandTime)
                {
                    case "addin":
                        {
                            namesInitialized.EditAddin(commandTemplate);
                            break;
                        }
                    case "image":
                        {
                            keepdoingstuff = GenerateAssistant(commandTemplate);
                            break;
                        }
                    case "abort":
                        {
                            // Aborting stops without advancing; the flag stays set until an abort
                            // request or a new list clears it.
                            messageHandle = true;
                            keepdoingstuff = false;
                            break;
                        }
                    case "message":
                        {
                            pathDisposed = commandTemplate.Value;
                            break;
                        }
                    case "directive":
                        {
                            QuoteImage(commandTemplate);
                            break;
                        }
                }

                if (keepdoingstuff)
                {
                    AttachRegistry();
                }
            } while (keepdoingstuff && namesAvailable != null);
        }

        private void QuoteImage(XElement parentVersion)
        {
            // The ArmedFailure constructor receives the directive element and the instance is not
            // kept here; unless HideNetwork is set, AttachRegistry removes all armed failures when
            // the next step advances.
            new ArmedFailure(parentVersion);
        }

        /// <summary>
        /// Moves to the next sibling element. NextNode can be any node type, so a comment or text
        /// node after a step turns into null and ends the run there.
        /// </summary>
        private void AttachRegistry()
        {
            if (generatorAvailable.Count == 0)
            {
                progress++;
            }
            namesAvailable = namesAvailable.NextNode as XElement;
            messageHandle = false;
            if (!HideNetwork)
            {
                ArmedFailure.removeAll();
            }
        }

        /// <summary>
        /// Applies an image step. Every item is parsed and validated into a target per entity
        /// before anything is compared or written, so a bad item throws before any value is set.
        /// With type check it returns false on the first entity whose current value differs; with
        /// type set it writes all targets and returns true.
        /// </summary>
        private bool GenerateAssistant(XElement parentVersion)
        {
            var generatorLength = new Dictionary<GlobalEntityEnum, int>();
            var addrSlabs = parentVersion.Attribute("type");
            if (addrSlabs == null)
            {
                throw new Exception("Attribute 'type' is mandatory for an 'image' block.");
            }

            bool namesArmed = addrSlabs.Value.ToLower().Equals("check");
            bool namesTreeMap = addrSlabs.Value.ToLower().Equals("set");
            if (!namesArmed && !namesTreeMap)
            {
                throw new Exception($"Attribute 'type' contains invalid value '{addrSlabs.Value}'. Only 'check' and 'set' are allowed.");
            }

            foreach (var part in parentVersion.Elements("item"))
            {
                var parserPython = new EditorSerializer();
                var fieldParams = part.Attribute("id");
                parserPython.parentVersion = part.Attribute("value");
                if (fieldParams == null)
                {
                    throw new Exception("Attribute 'id' is mandatory for an 'item' subblock of an 'image' block.");
                }

                if (parserPython.parentVersion == null)
                {
                    throw new Exception("Attribute 'value' is mandatory for an 'item' subblock of an 'image' block.");
                }

                if (!Enum.IsDefined(typeof(GlobalEntityEnum), fieldParams.Value))
                {
                    throw new Exception($"Invalid GlobalEntityEnum: '{fieldParams}'");
                }

                // Parsing ignores case, though IsDefined above already required the exact name.
                var groupIndex = (GlobalEntityEnum)Enum.Parse(typeof(GlobalEntityEnum), fieldParams.Value, true);
                var parserIndex = IOElement.byEntity(StubDesigner.DisableDisk(groupIndex));
                if (parserIndex == null)
                {
                    throw new Exception($"Invalid GlobalEntityEnum: '{fieldParams}'");
                }

                int treeEdges;
                // Entities with option names take a state label, and the target is the index of
                // the first state starting with the given text, ignoring case. With states Off and
                // On, value "of" gives 0 and "on" gives 1. Other entities need a plain integer.
                if (parserIndex.getOptionNames() != null)
                {
                    treeEdges = Array.FindIndex(parserIndex.getStates(), parserPython.AttachTemplate);
                    if (treeEdges < 0)
                    {
                        throw new Exception($"Unknown state '{parserPython.parentVersion.Value}' for value '{fieldParams}");
                    }
                }
                else if (!int.TryParse(parserPython.parentVersion.Value, out treeEdges))
                {
                    throw new Exception($"Invalid value: {parserPython.parentVersion.Value} in 'item' tag with id: '{fieldParams}");
                }
                // A repeated id overwrites the earlier target for the same entity.
                generatorLength[groupIndex] = treeEdges;
            }

            if (namesArmed)
            {
                foreach (var pair in generatorLength)
                {
                    var portIndex = IOElement.byEntity(StubDesigner.DisableDisk(pair.Key));
                    // An entity that has both option names and a span element is compared on both
                    // its state and its value.
                    if (portIndex.getOptionNames() != null)
                    {
                        if (portIndex.getState() != pair.Value)
                        {
                            return false;
                        }
                    }

                    if (portIndex.getSpanElement() != null)
                    {
                        if (portIndex.getValue() != pair.Value)
                        {
                            return false;
                        }
                    }
                }
            }

            if (namesTreeMap)
            {
                foreach (var pair in generatorLength)
                {
                    SolutionList.QuoteImage.updateState(StubDesigner.DisableDisk(pair.Key), pair.Value, "client", false);
                }
            }

            return true;
        }

        /// <summary>
        /// Starts a list: the element's children become the steps, their count becomes the divisor
        /// for the percentage, and the run state is reset. An element without children leaves
        /// namesAvailable null, so ViewResource does nothing.
        /// </summary>
        private void QuoteWindow(XElement parentVersion)
        {
            PathTree.EditClient.SortStub(namesInitialized);
            generatorAvailable.Clear();
            messageHandle = false;
            progress = 0;
            activeMessage = parentVersion.Elements().Count();
            namesAvailable = parentVersion.Elements().FirstOrDefault();
        }

        /// <summary>
        /// Runs on a thread-pool thread for each change event, and each event reloads the whole
        /// file.
        /// </summary>
        private void ClearStore(object parentVersion, FileSystemEventArgs propStoreLength)
        {
            EditRegistry();
        }

        private sealed class EditorSerializer
        {
            public XAttribute parentVersion;

            /// <summary>
            /// FindIndex predicate: true when the state label starts with the item's value text,
            /// ignoring case.
            /// </summary>
            internal bool AttachTemplate(string parentVersion)
            {
                return parentVersion.IndexOf(this.parentVersion.Value, StringComparison.InvariantCultureIgnoreCase) == 0;
            }
        }

        #endregion PrivateFunctions

        #region ImplementedFunctions

        /// <summary>
        /// Answers a web request from its query values, checked in the order index, abort,
        /// progress, so only the first key present is handled. index and abort return an empty
        /// body. progress blocks for up to 60 seconds, checking every 100 ms, and returns an XML
        /// element whose changed attribute tells whether FreeNode now differs from the value the
        /// client sent. Any other request gets the status page.
        /// </summary>
        public string DeployStub(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
            if (parentVersion.ContainsKey("index"))
            {
                int keyIndex;
                if (int.TryParse(parentVersion["index"], out keyIndex))
                {
                    // Positions follow the dictionary's enumeration order, the same order
                    // ClearContext uses to number its links, so link N starts list N. Out-of-range
                    // or non-numeric indexes are ignored.
                    var instructionLists = managerLength.Values.ToArray();
                    if (keyIndex >= 0 && keyIndex < instructionLists.Length)
                    {
                        QuoteWindow(instructionLists[keyIndex]);
                    }
                }
                return "";
            }
            if (parentVersion.ContainsKey("abort"))
            {
                if (namesAvailable != null)
                {
                    // With a list running, this skips the current step by advancing past it, which
                    // also clears the abort flag.
                    AttachRegistry();
                }
                return "";
            }
            if (parentVersion.ContainsKey("progress"))
            {
                // int.Parse throws on a non-numeric value, unlike the TryParse used for index.
                int watchDB = int.Parse(parentVersion["progress"]);
                var resultList = DateTime.Now.AddSeconds(60);
                while (DateTime.Now.CompareTo(resultList) < 0 && watchDB == FreeNode)
                {
                    Thread.Sleep(100);
                }
                return new XDocument(new XElement("progress", new XAttribute("changed", !(watchDB == FreeNode)))).ToString();
            }
            StringBuilder vindex = new StringBuilder();
            StringBuilder resourceImage = new StringBuilder();
            // The page reloads itself every second to show new progress.
            resourceImage.AppendLine(@"<meta http-equiv=""refresh"" content=""1"">");
            resourceImage.Append(@"Status: ").Append(FreeNode).AppendLine(@"&nbsp;%");
            resourceImage.Append(@"<br>");
            vindex.Append(@"<html><head>").Append(ActivatorStream.managerLength).Append(ActivatorStream.parentNames).Append(ProcessFactory.keywordsMap).Append(ActivatorStream.generatorAvailable).Append(dataAvailable).Append(ActivatorStream.namesAvailable).Append(activePath).Append(@"</head><body>");
            if (!HideNetwork)
            {
                RemoveTreeNode(vindex, resourceImage);
            }
            else
            {
                CloseSymbol(vindex, resourceImage);
            }
            resourceImage.AppendLine(@"<p>&nbsp;</p>");
            vindex.Append(resourceImage);
            vindex.Append(@"<p><a href=""documentation"" target=""_blank""><img class=""ip"" src=""documentation"" width=""48"" height=""48"" /></a>&nbsp;");
            vindex.Append(@"<a href=""issue"" target=""_blank""><img class=""ip"" src=""activity"" width=""48"" height=""48"" /></a></p></body></html>");
            return vindex.ToString();
        }

        /// <summary>
        /// View used while HideNetwork is set: abort link, message link and the percentage of steps
        /// done. With 3 of 12 steps done the percentage is 100 * 3 / 12 = 25; integer division
        /// rounds down, and an empty list shows 0.
        /// </summary>
        private void CloseSymbol(StringBuilder parentVersion, StringBuilder propStoreLength)
        {
            parentVersion.Append(@"<p><a href=""/abort"" target=""_top"">Abort monitoring</a></p>");
            parentVersion.Append(@"<p>Press the buttons to quickly switch  to their respective views:");
            if (pathDisposed != null)
            {
                parentVersion.Append(@" '<a href=""/message"" target=""_top"">").Append(pathDisposed).AppendLine(@"</a>' ");
            }
            if (messageHandle)
            {
                parentVersion.Append(@"<a href=""/abort"" target=""_top"">ABORT</a>");
                propStoreLength.AppendLine(@"&nbsp;&nbsp;&nbsp;Aborted!");
            }
            parentVersion.AppendLine(@"</a>' ");
            propStoreLength.Append(@"<p>Progress: <progress value=""100"" max=""400""></progress><span class=""bar"">&nbsp;<span class=""progress"" style=""color:blue"">")
                .Append(activeMessage == 0 ? 0 : 100 * progress / activeMessage).AppendLine(@"%</span></span></p>");
        }

        /// <summary>
        /// Default view: the main image beside the table of instruction lists, followed by the
        /// abort link.
        /// </summary>
        private void RemoveTreeNode(StringBuilder parentVersion, StringBuilder propStoreLength)
        {
            parentVersion.AppendLine(@"<table border=""0"" cellspacing=""0"" cellpadding=""0""><tr><td valign=""bottom"">");
            parentVersion.AppendLine(@"<img class=""ip"" src=""main"" width=""400"" height=""233""/>");
            propStoreLength.AppendLine(string.Format(@"</td><td width=""120""><h2 align=""center"">{0}</h2></td></tr></table>", ClearContext()));
            propStoreLength.AppendLine(@"<p><a href=""/abort"" target=""_top"">Abort monitoring</a></p>");
        }

        /// <summary>
        /// Builds the table of loaded lists, one row per id with its label attribute or an empty
        /// cell. Each row links to /list?index=N, with N counting from zero. The dictionary is
        /// locked because the watcher may be rebuilding it.
        /// </summary>
        private string ClearContext()
        {
            StringBuilder responseLog = new StringBuilder();
            responseLog.AppendLine(@"<h1>Currently active instructions:</h1>");
            responseLog.AppendLine(@"<table class=""instructions""><tr><td>Instruction-ID</td><td>Targeted Simulation Value</td></tr>");

            lock (managerLength)
            {
                var stringLimit = true;
                var linkIndex = 0;
                foreach (var pair in managerLength)
                {
                    var tobSlabs = pair.Key;
                    var resultEdges = pair.Value;
                    string functionMixed =
                        resultEdges.Attribute("label") != null
                            ? resultEdges.Attribute("label").Value
                            : "";
                    if (!stringLimit)
                    {
                        responseLog.AppendLine(@"</table>");
                    }
                    else
                    {
                        responseLog.AppendLine();
                    }
                    responseLog.Append(@"<tr><td><a href=""/list?index=")
                        .Append(linkIndex).Append(@""">").Append(tobSlabs).Append(@"</a></td><td>")
                        .Append(functionMixed).Append(@"</td></tr>");
                    stringLimit = false;
                    linkIndex++;
                }
            }
            responseLog.AppendLine(@"</table>");
            return responseLog.ToString();
        }

        /// <summary>
        /// Builds a GET form aimed at the given action, with one hidden field valued none per given
        /// name, so submitting sends each name as a query key; DeployStub only tests whether a key
        /// is present.
        /// </summary>
        public string EnableEditor(string parentVersion, params string[] propStoreLength)
        {
            StringBuilder vindex = new StringBuilder();
            vindex.Append(@"<html><head></head><body><form action=""")
            .Append(parentVersion).Append(@""" method=""get"">");
            foreach (var key in propStoreLength)
            {
                vindex.Append(@"<input type=""hidden"" name=""").Append(key).Append(@""" value=""none""/>");
            }
            vindex.AppendLine(@"<button type=""submit"">Execute instruction</button>");
            return vindex.ToString();
        }

        #endregion ImplementedFunctions

        #region AbstractFunctions

        /// <summary>
        /// Loads the file once right away and then again on each change; without this call the
        /// lookups stay empty and no list can be started.
        /// </summary>
        public override void setup()
        {
            // only create FileSystemWatcher when module is enabled
            if (isEnabled)
            {
                propStoreLength = new FileSystemWatcher(Directory.GetCurrentDirectory(), registryFile);
                propStoreLength.Changed += ClearStore;
                propStoreLength.EnableRaisingEvents = true;
                EditRegistry();
            }
        }

        #endregion AbstractFunctions

        #region Attributes

        public override string getName
        {
            get { return "Captain Sim Web Interface"; }
        }

        #endregion Attributes
    }
}

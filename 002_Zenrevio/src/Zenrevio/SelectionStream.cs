/*
 * Keeps a session with a datalink server over TCP and drives message panels from XML profiles. A
 * background thread started by the constructor loads every panel file, resolves embed references
 * and applies the chosen profile. It then sends queued lines every 100 ms and connects on demand,
 * while a second thread turns incoming lines into stored messages. Outgoing text is built from
 * field values looked up through FunctionService.QuoteImage, or fetched over HTTP on the thread
 * pool. Received text is split into fields by layout elements and pushed out again through
 * SendValue, and the workspaces dictionary is the lock held while profiles are loaded or listed.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace ZenreVio {
	internal sealed class SelectionStream {
        #region Variables
		/// <summary>
		/// Set by every constructor call, so it refers to the most recently created session;
		/// EnableEditor writes its flags through this reference rather than through the current
		/// instance.
		/// </summary>
		public static SelectionStream activePath;
		/// <summary>
		/// Profile key of the last loaded workbench whose default attribute matched; used when no
		/// profile was chosen.
		/// </summary>
		private string defaultProfile;
		private string activeProfile;
		/// <summary>
		/// Set by Connect on success and cleared by either thread when a read or write fails; while
		/// it is false the session loop reconnects before sending.
		/// </summary>
		private bool connected;
		private TcpClient networkClient;
		private StreamReader networkReader;
		private StreamWriter networkWriter;
		private Audio playerClick;
		/// <summary>
		/// Returned by GenerateAssistant only while the arming window is open.
		/// </summary>
		private string m_strReason;
		/// <summary>
		/// MinValue means the network was never armed, so GenerateAssistant returns null until
		/// ArmNetwork has run.
		/// </summary>
		private DateTime networkArmedUntil = DateTime.MinValue;
		/// <summary>
		/// Every named workbench element from every panel file, keyed by name; ExpandEmbeds copies
		/// content from here.
		/// </summary>
		private Dictionary<string, XElement> workspaces = new Dictionary<string, XElement>();
		/// <summary>
		/// Profile key to workbench element, filled from the docking attribute; the active profile
		/// is looked up here.
		/// </summary>
		private Dictionary<string, XElement> m_htDockingPanes = new Dictionary<string, XElement>();
		/// <summary>
		/// Received messages, newest at index 0 because EnableEditor inserts at the front; guarded
		/// by locking the list itself.
		/// </summary>
		private List<ConditionSettings> messages = new List<ConditionSettings>();
		/// <summary>
		/// Lines waiting for the session thread, which sends one per pass.
		/// </summary>
		private Queue<string> sendQueue = new Queue<string>();
		/// <summary>
		/// Fired when a connection, write or HTTP fetch fails; Connect fires it only while its
		/// dataAvailable flag is false and clears that flag after connecting.
		/// </summary>
		private BookmarkToken networkError = new BookmarkToken(NetworkConverter.AttachTemplate(19002), true);
		private Font fntMessage = new Font(NetworkConverter.AttachTemplate(19035), 10f);
		/// <summary>
		/// Tokens of the active profile: condition tokens from ProcessCalculation and one per named
		/// buffer; LoadProfile releases them through AddMenu before rebuilding.
		/// </summary>
		private List<BookmarkToken> bookmarks = new List<BookmarkToken>();
		/// <summary>
		/// Buffer name to its token, so a received message for that buffer can fire it.
		/// </summary>
		private Dictionary<string, BookmarkToken> htMessage = new Dictionary<string, BookmarkToken>();
		/// <summary>
		/// Word-wrapped lines of the message being printed; PrintPageHandler removes them as it
		/// draws.
		/// </summary>
		private List<string> printLines = new List<string>();
		/// <summary>
		/// Field values written by SortMethod and CloneDeployment, keyed by resource id and read by
		/// ViewResource.
		/// </summary>
		private Dictionary<string, string> fieldValues = new Dictionary<string, string>();
		/// <summary>
		/// Buffer name to a two-item array holding its title and buffer type.
		/// </summary>
		private Dictionary<string, string[]> bufferTypes = new Dictionary<string, string[]>();
        #endregion

        /// <summary>
        /// Create a session object for the datalink server.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="propStore"></param>
        public SelectionStream(ActivatorType element, PathTree propStore) {
			activePath = this;
			datalinkConfig = MenuItemDesigner.parentVersion;
			CloseView = false;
			HideNetwork = MenuItemDesigner.parentVersion;
			// Fields are set before the thread starts, but profile data is loaded by that thread,
			// so the dictionaries stay empty until it has run LoadPanelFiles and ClearStore. The
			// thread never ends, but as a background thread it does not keep the process alive.
			Thread sessionThread = new Thread(SessionThreadFunction);
			activeProfile = element.pathDisposed;
			// This chime is played by EnableEditor for buffers whose sound attribute matches.
			playerClick = propStore.auralWarning.chimes[WindowQueue.ChimesEnum.HILO];

            // register this instance as supported SDK object
            SDKBindingAttribute.registerHost(null, this);
			sessionThread.Name = NetworkConverter.AttachTemplate(17543);
			sessionThread.IsBackground = true;
			sessionThread.Start();
		}

		[SDKBinding("acars.profile", "Name of the acars profile in use")]
		public string ProcessDirectory
		{
			// Reads the name from the global configuration, not from this session's activeProfile.
			get { return DiskSet.instance.configuration.pathDisposed; }
		}
		public bool CloseView { get; set; }
		public bool IncreaseQueue { get; set; }
		public string HideNetwork { get; set; }
		public string datalinkConfig { get; set; }
		private string NetworkAddress {
			// Host with an optional port after a colon, split by Connect.
			get { return DiskSet.instance.configuration.namesInitialized;   }
		}

		/// <summary>
		/// Arm network connection for reporting.
		/// </summary>
		private void ArmNetwork() {
			// Opens a three-second window: if armed at time t, a read of GenerateAssistant at t+2
			// s returns the stored value and one at t+4 s returns null.
			networkArmedUntil = DateTime.Now.AddSeconds(3);
		}

		/// <summary>
		/// Retrieve the value of a message field.
		/// </summary>
		/// <param name="messageKey"></param>
		/// <returns></returns>
		public string ViewResource(string messageKey)
		{
			// Locked in the same way as the writers in SortMethod and CloneDeployment.
			lock (fieldValues) {
				if (fieldValues.TryGetValue( messageKey, out var formattingPattern ))
					return formattingPattern;

				return null; // default
			}
        }

        internal int QuoteImage() {
			// Counts every stored message, read or unread, without taking the messages lock.
			return messages.Count;
		}

		/// <summary>
		/// Retrieve buffer types of the unread messages.
		/// </summary>
		internal string[] AttachRegistry() {
            // Only unread messages whose buffer name is known to the active profile count, and
            // each buffer type appears once however many messages share it.
            return messages.Where(IsPending).Select(GetBufferType).Distinct().ToArray();
		}

		public string GenerateAssistant {
			get
			{
                // The stored value stays set after the window closes; it is only hidden.
                if (networkArmedUntil != DateTime.MinValue) {
					if (DateTime.Now < networkArmedUntil) {
						return m_strReason;
					}
				}
				
				return null;	// default
			}
			set {
				m_strReason = value;
			}
		}

		/// <summary>
		/// Reload the panel profiles.
		/// </summary>
		public bool QuoteWindow()
		{
			// The current profile is applied once before the reload, then the files are read again
			// under the workspaces lock and the profile, or the default when none is set, is
			// applied to the fresh data. Any exception gives false. LoadPanelFiles only adds or
			// replaces keys, so profiles removed from disk stay available.
			try {
                ClearStore(activeProfile);
                lock (workspaces) {
					LoadPanelFiles();

					ClearStore(activeProfile ?? defaultProfile);
				}

				return true;
			}
			catch { }

			return false;
		}

		internal void ClearStore(string choice) {
			// The choice is stored even when no profile matches; CleanDockingPane then falls back
			// to the first loaded profile, and with none loaded nothing is applied or saved.
			activeProfile = choice;
			var userProfileXml = CleanDockingPane();
            if (userProfileXml == null)
				return;

			LoadProfile(userProfileXml);
			// The applied profile is handed on as unformatted XML text.
			FunctionService.QuoteImage.SaveDirectory(userProfileXml.ToString(SaveOptions.DisableFormatting));
		}

		private void LoadProfile(XDocument doc) {
            // Old tokens are released and all per-profile tables cleared first, so a profile
            // switch keeps no buffer or condition from the previous profile.
            foreach (var tokenProfile in bookmarks) {
				tokenProfile.AddMenu();
			}
			bookmarks.Clear();
			htMessage.Clear();
			bufferTypes.Clear();

			try {
                // A missing element or attribute throws here, and the catch leaves datalinkConfig
                // at its earlier value.
                var config = doc.Element( NetworkConverter.AttachTemplate(17422) )
                                      .Attribute( NetworkConverter.AttachTemplate(1204) ).Value;
				datalinkConfig = config;
			}
            catch
            {
                // skipped
            }

			// Conditions and buffers come from the first matching descendant, which may be another
			// element than the root read above.
			var xmlDocumentElement = doc.Descendants(NetworkConverter.AttachTemplate(17422)).FirstOrDefault();
            if (xmlDocumentElement != null) {
				// build conditions
				foreach (var element in xmlDocumentElement.Elements(NetworkConverter.AttachTemplate(17433))) {
					ProcessCalculation(element);
				}
			
				// build buffer 
				foreach (var workspace in xmlDocumentElement.Elements(NetworkConverter.AttachTemplate(17448))) {
					// Elements without a name are skipped, and missing title or type attributes
					// take AttachTemplate defaults. A repeated name replaces the earlier entry in
					// htMessage and bufferTypes, but both tokens stay in bookmarks.
					var name = workspace.Attribute(NetworkConverter.AttachTemplate(17463));
					var titleAtt = workspace.Attribute(NetworkConverter.AttachTemplate(17468));
					var disposeAtt = workspace.Attribute(NetworkConverter.AttachTemplate(17491));
					if (null != name) {
						var title = titleAtt == null ? NetworkConverter.AttachTemplate(17518) : titleAtt.Value;
						var buffer_type = disposeAtt == null ? NetworkConverter.AttachTemplate(17543) : disposeAtt.Value;	
						var token = new BookmarkToken(title, true, null);
						this.htMessage[name.Value] = token;
						this.bookmarks.Add(token);
						bufferTypes[name.Value] = new[]{title,buffer_type};
					}
				}
			}
		}


		/// <summary>
		/// Read a value from the simulator through FSUIPC.
		/// </summary>
		/// <param name="offset">FSUIPC offset</param>
		/// <param name="type">value type, its bit size following the first character</param>
		/// <returns></returns>
		private double? ReadOffset(int offset, string type) {
			// The bit count follows the first character of type and is turned into bytes: a rest
			// of 16 reads 2 bytes, 32 reads 4. A non-numeric rest returns null before any offset
			// is created.
			var nBytes = 0;
			if (!int.TryParse(type.Substring( 1 ), out nBytes))
				return null;

			nBytes = nBytes / 8;
			var offsetName = new FSUIPC.Offset<byte[]>(NetworkConverter.AttachTemplate(17422), offset, nBytes);
			try {
				// The group is only processed when BitmapSite.sessionDisposed is set; otherwise
				// Value is read without a Process call.
				if (BitmapSite.sessionDisposed) {
					FSUIPC.FSUIPCConnection.Process(NetworkConverter.AttachTemplate(17422));
				}
				// Each of the seven accepted types maps to one width and signedness; any other
				// type, or an exception while reading, gives null.
				if (type == NetworkConverter.AttachTemplate(17554))
					return offsetName.Value[0];
				if (type == NetworkConverter.AttachTemplate(17559))
					return BitConverter.ToUInt16(offsetName.Value, 0);
				if (type == NetworkConverter.AttachTemplate(17566))
					return BitConverter.ToInt16(offsetName.Value, 0);
				if (type == NetworkConverter.AttachTemplate(17573))
					return BitConverter.ToUInt32(offsetName.Value, 0);
				if (type == NetworkConverter.AttachTemplate(17580))
					return BitConverter.ToInt32(offsetName.Value, 0);
				if (type == NetworkConverter.AttachTemplate(17587))
					return BitConverter.ToSingle(offsetName.Value, 0);
				if (type == NetworkConverter.AttachTemplate(17594))
					return BitConverter.ToDouble(offsetName.Value, 0);
			}
			catch { }
			finally {
				// Runs on every path, so each call registers and removes its own offset.
				offsetName.Disconnect();
			}

			return null;
	    }

		private void ProcessCalculation(XElement value) {
            // Builds one condition token from an element with four required attributes; a missing
            // attribute, a bad hex offset, an unknown type, a non-numeric expected value or a
            // non-matching fourth attribute is logged and the element is dropped.
            var context = new ReferenceSettings();
            context.owner = this;
			var typeAttribute = value.Attribute(NetworkConverter.AttachTemplate(17601));
			var bitsAttribute = value.Attribute(NetworkConverter.AttachTemplate(17614));
			var valueAttribute = value.Attribute(NetworkConverter.AttachTemplate(17635));
			var offsetAttribute = value.Attribute(NetworkConverter.AttachTemplate(17650));
			if (typeAttribute == null || bitsAttribute == null || valueAttribute == null || offsetAttribute == null) {
				Log.log(NetworkConverter.AttachTemplate(17543), NetworkConverter.AttachTemplate(17663) + value.ToString(), false);
				return;
			}

			var operatorString = typeAttribute.Value.ToLower();
			var bitString = offsetAttribute.Value.ToLower();
			context.type = bitsAttribute.Value;

			try
			{
				// The first attribute read is parsed as hexadecimal, so 1a gives 26; base 16
				// conversion also accepts a 0x prefix.
				context.offset = Convert.ToInt32(operatorString, 16);
			} catch {
				Log.log(NetworkConverter.AttachTemplate(17543), NetworkConverter.AttachTemplate(17730) + operatorString, false);
				return;
			}
			
			// Accepts exactly the seven types ReadOffset decodes, so no condition is built for a
			// type it would reject.
			if (context.type != NetworkConverter.AttachTemplate(17554))
			{
				if (context.type != NetworkConverter.AttachTemplate(17559))
				{
					if (context.type != NetworkConverter.AttachTemplate(17573))
					{
						if (context.type != NetworkConverter.AttachTemplate(17566))
						{
							if (context.type != NetworkConverter.AttachTemplate(17580))
							{
								if (context.type != NetworkConverter.AttachTemplate(17587))
								{
									if (context.type != NetworkConverter.AttachTemplate(17594))
									{
										Log.log(NetworkConverter.AttachTemplate(17543),
											NetworkConverter.AttachTemplate(17779) + context.type, false);
										return;
									}
								}
							}
						}
					}
				}
			}

			// The expected value is parsed with the current culture's number format.
			if (!double.TryParse(valueAttribute.Value, out context.expected)) {
				Log.log(NetworkConverter.AttachTemplate(17543), NetworkConverter.AttachTemplate(17838) + valueAttribute.Value, false);
				return;
			}

			// Only when the fourth attribute, lowercased, matches is a token added, titled with
			// the element text and using IsMatch as its condition.
			if (bitString == NetworkConverter.AttachTemplate(17889)) {
				bookmarks.Add( new BookmarkToken( value.Value, true, new BookmarkToken.ResourceTree(context.IsMatch) ) );
				return;
			}

			Log.log(NetworkConverter.AttachTemplate(17543), NetworkConverter.AttachTemplate(17910) + bitString, false);
		}

		internal string[] RemoveTreeNode()
		{
			lock (workspaces) {
				// Lists profile keys under the lock that profile loading holds, so a half-finished
				// reload is not seen.
				return m_htDockingPanes.Keys.ToArray();
			}
		}

		private void QueueMessage(string resourceCommand) {
			lock (sendQueue) {
                // Every queued line gets the AttachTemplate prefix, and the session thread sends
                // them in order.
                sendQueue.Enqueue(NetworkConverter.AttachTemplate(17943) + resourceCommand);
			}
		}

		public void EnableEditor(string branch, string xml) {
			// A buffer carrying the first special attribute never stores a message: an option of 0
			// drops it, and a matching value sets the flags on activePath and fires a new token.
			var elem = FindByName(branch);
            if (elem != null && elem.Attribute(NetworkConverter.AttachTemplate(17964)) != null) {
                // filter or not
                if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.OCX_Color_Layout_1) == 0)                {
					return;
				}
				var dataValue = elem.Attribute(NetworkConverter.AttachTemplate(17964)).Value.ToUpper();
                if (dataValue == NetworkConverter.AttachTemplate(17973)) {

					activePath.CloseView = false;
					activePath.IncreaseQueue = true;
					activePath.HideNetwork = xml;
					new BookmarkToken(NetworkConverter.AttachTemplate(17980), true).BatchBuildMethod();
				}

                return;
			}

            // Otherwise a matching sound attribute plays the chime once, and a buffer with a
            // description child is parsed into fields and not stored; a parse failure is ignored.
            if (elem != null) {
                if (elem.Attribute(NetworkConverter.AttachTemplate(18017)) != null &&
                    elem.Attribute(NetworkConverter.AttachTemplate(18017)).Value.ToLower() == NetworkConverter.AttachTemplate(18028)) {
                
                    playerClick.play(1);
                }

                // see whether the description element exists to be used
                var descriptionElement = elem.Element(NetworkConverter.AttachTemplate(18037));
				if (descriptionElement != null) {
					try {
						ParseMessage( xml, descriptionElement );
					}
					catch {
					}

					return;
				}

                // see if there is a lookup
                var lookup = elem.Attribute(NetworkConverter.AttachTemplate(18037));
				if (lookup != null) {
					var lookElem = FindByName(lookup.Value);
					if (lookElem != null) {
						var attribute = lookElem.Attribute(NetworkConverter.AttachTemplate(17463));
						if (attribute != null) {
							branch = attribute.Value;
						}
					}
				}
			}

			// An unknown buffer is still stored under the given name; only a known one fires its
			// token. Inserting at 0 keeps the newest message first, which FormatAction and
			// CloneDeployment rely on.
			lock (messages) {
                if (this.htMessage.ContainsKey( branch )) {
                    this.htMessage[ branch ].BatchBuildMethod();
                }

                messages.Insert(0, new ConditionSettings( branch, xml ));
			}
		}
		
        private IEnumerable<XElement> ProfileElements(string elementName) {
            // Lazily yields the direct children with this name of the active profile element, or
            // nothing without a known active profile; after embed expansion these include copied
            // workspace content.
            if (activeProfile != null && m_htDockingPanes.ContainsKey( activeProfile )) {
				foreach (var workspace in m_htDockingPanes[ activeProfile ].Elements(elementName))
                {
                    yield return workspace;
				}
			}
		}

        private XElement FindEntry(string name) {
            // Searches entry elements by name; their target attribute links each entry to a
            // buffer, as CloneDeployment reads it.
            foreach (var element in ProfileElements(NetworkConverter.AttachTemplate(18054))) {
				var nameAtt = element.Attribute(NetworkConverter.AttachTemplate(17463));
                if (nameAtt != null && nameAtt.Value == name) {
                    return element;
                }
            }

            return null;
        }
        
        public bool EditClient(string webpage) {
            // True when any buffer element of the active profile has this name.
            return ProfileElements(NetworkConverter.AttachTemplate(17448))
                .Any(e => e.Attribute(NetworkConverter.AttachTemplate(17463)) != null && e.Attribute(NetworkConverter.AttachTemplate(17463)).Value == webpage);
        }

		private XElement FindByName(string name) {
            foreach (var element in ProfileElements(NetworkConverter.AttachTemplate(17448)))
            {
                var nameAtt = element.Attribute(NetworkConverter.AttachTemplate(17463));
                if (nameAtt != null && nameAtt.Value == name)
                {
                    return element;
                }
            }

            return null;
        }

        private XElement FindByCode(string name) {
            // Matches the code attribute that SendDatalinkMessage sends in its code part and that
            // incoming lines carry in their second field.
            foreach (var element in ProfileElements(NetworkConverter.AttachTemplate(17448))) {
				var nameAtt = element.Attribute(NetworkConverter.AttachTemplate(18063));
                if (nameAtt != null && nameAtt.Value == name) {
                    return element;
                }
            }

            return null;
        }

		internal string CloneDeployment(string sIdx) {
            ConditionSettings bestChoice = null;
            XElement bestElem = null;

			// Two input forms. With name[n], e.g. X[3], the split gives X and 3], dropping the
			// last character leaves 3, and the message with prefix 3 is chosen. A plain name is an
			// entry whose target attribute names a buffer, and the newest message of that buffer
			// is chosen.
			var pair = sIdx.Split('[');
			if (pair.Length > 1) {
				sIdx = pair[0];
				if ( int.TryParse( pair[1].Substring( 0, pair[1].Length - 1 ), out var index )) {
					lock (messages) {
						bestChoice = messages.Where(z => z.ListPrefix == index).FirstOrDefault();
					}

					if (bestChoice != null) {
						bestElem = this.FindByName(bestChoice.dataAvailable);
					}
				}
			}
            else {
                var elem = this.FindEntry(sIdx);
                var target = elem == null ? null : elem.Attribute(NetworkConverter.AttachTemplate(18072));
                if (target == null)
                    return null;

				bestElem = this.FindByName(target.Value);
                lock (messages) {
                    bestChoice = messages.Where(z => z.dataAvailable == target.Value).FirstOrDefault();
                }
                // In the entry form an unknown buffer returns null before any message is marked.
                if (bestElem == null)
                    return null;
			}

            if (bestChoice != null) {
                // The chosen message is marked read and its text kept as a field value even when
                // its buffer element is missing.
                bestChoice.inView = true;
                lock (fieldValues) {
                    fieldValues[NetworkConverter.AttachTemplate(18085)] = bestChoice.version;
                }
            }

            // Without a layout element the prefix is still returned; without a message, null.
            if (bestChoice == null || bestElem == null) {
                return bestChoice == null ? null : bestChoice.ListPrefix.ToString();
            }

			var initValue = bestChoice.version;
			try {
                // Errors such as text that does not fit the layout are logged, and the prefix is
                // returned anyway.
                ParseMessage( initValue, bestElem );
            }
			catch (Exception ex) {
				Log.log(NetworkConverter.AttachTemplate(18130), ex);
			}

			return bestChoice.ListPrefix.ToString();
		}

		/// <summary>
		/// Split a message into its fields according to the layout element.
		/// </summary>
		/// <param name="queryName"></param>
		/// <param name="resource"></param>
		private void ParseMessage(string queryName, XElement resource) {
            // n is the read position. Literal text must appear at n or an exception is thrown; a
            // field takes num characters clipped to what remains, or all that is left, and past
            // the end it is empty. Example: AB12345 with text AB, a field of num 3 and a field
            // without num gives 123 and 45, with n at 2, 5 and then 7.
            int n = 0;
            foreach (var node in resource.Nodes())
            {
                if (node is XText)
                {
                    var textElem = (XText)node;

                    if (n + textElem.Value.Length > queryName.Length ||
                        queryName.Substring(n, textElem.Value.Length) != textElem.Value)
                    {
                        throw new Exception(NetworkConverter.AttachTemplate(18173) + queryName);
                    }

                    n += textElem.Value.Length;
                }
                else if (node is XElement)
                {
                    var inputElement = (XElement)node;
                    var elemName = inputElement.Name.LocalName.ToLower();
                    if (elemName == NetworkConverter.AttachTemplate(18222))
                    {
                        var numAtt = inputElement.Attribute(NetworkConverter.AttachTemplate(18233));
                        var nameAtt = inputElement.Attribute(NetworkConverter.AttachTemplate(17463));
                        var trimAtt = inputElement.Attribute(NetworkConverter.AttachTemplate(18242));
                        var trim = trimAtt != null && trimAtt.Value.ToLower() == NetworkConverter.AttachTemplate(18028);
                        if (nameAtt != null)
                        {
                            var fieldName = NetworkConverter.AttachTemplate(18251) + nameAtt.Value;
                            string fieldValue;
                            if (n >= queryName.Length)
                            {
                                fieldValue = "";
                            }
                            else
                            {
                                if (numAtt != null)
                                {
                                    if (int.TryParse(numAtt.Value, out var len))
                                    {
                                        if (queryName.Length - n < len)
                                        {
                                            len = queryName.Length - n;
                                        }

                                        fieldValue = queryName.Substring(n, len);
                                    }
                                    else
                                    {
                                        fieldValue = queryName.Substring(n);
                                    }
                                }
                                else
                                {
                                    fieldValue = queryName.Substring(n);
                                }
                            }

                            // The position advances by the untrimmed length, so trimming never
                            // shifts later fields.
                            n += fieldValue.Length;

                            if (trim)
                                fieldValue = fieldValue.Trim();

                            // Values are pushed out under the field prefix and not kept in
                            // fieldValues.
                            SendValue(fieldName, fieldValue);
                        }
                    }
                }
            }
        }

		internal string UpdateEmulator(string name) {
			// The method attribute defaults to the datalink value, and an empty assistant
			// attribute counts as absent; its expanded text shows through GenerateAssistant once
			// the network is armed. Null means the request was queued, and AttachTemplate text is
			// returned on the other paths.
			var elem = FindByName(name);
			if (elem == null) {
				return NetworkConverter.AttachTemplate(18274);
			}

			var method = NetworkConverter.AttachTemplate(17422);
			if (elem.Attribute(NetworkConverter.AttachTemplate(18313)) != null) {
				method = elem.Attribute(NetworkConverter.AttachTemplate(18313)).Value;
			}

			var assistantAtt = elem.Attribute(NetworkConverter.AttachTemplate(18322));
			var assistant = assistantAtt == null ? null : assistantAtt.Value;
			if (assistant != null && assistant.Length == 0) {
				assistant = null;
			}
			GenerateAssistant = ConnectAddin(assistant);

			if (method == NetworkConverter.AttachTemplate(17422)) {
				return SendDatalinkMessage(elem);
			}
			if (method == NetworkConverter.AttachTemplate(18355)) {
				return SendHttpRequest(elem);
			}

			return NetworkConverter.AttachTemplate(18364);
		}

		private void FetchRequest(object state) {
			// Runs on the thread pool with a 120000 ms timeout, two minutes. A non-empty body goes
			// to EnableEditor under the buffer name, so it is handled like a received datalink
			// message; an empty body or missing name is dropped, and any failure fires the network
			// error token.
			var param = (object[]) state;
			var uri = (string) param[0];
			var requestType = (string) param[1];
			try {
				ArmNetwork();

				var http = (HttpWebRequest) WebRequest.Create(uri);
				http.Timeout = 120000;
				var response = http.GetResponse();
				var stream = response.GetResponseStream();
				var sr = new StreamReader(stream);
				var content = sr.ReadToEnd();

				if (content.Length > 0) {
					if (requestType != null) {
						EnableEditor(requestType, content);
					}
				}
			}
			catch {
				networkError.BatchBuildMethod();
			}
		}

		public static string ConnectAddin(string value) {
            // Each regex match becomes the value looked up under the field prefix plus its first
            // group, or an empty string when that lookup gives null. Text without matches comes
            // back unchanged, and null stays null.
            if (value == null)
                return null;

            var r = new Regex(NetworkConverter.AttachTemplate(18397));
			return r.Replace(value, (Match m) => {
				var s = NetworkConverter.AttachTemplate(18251) + m.Groups[1].Value;
				var ret = FunctionService.QuoteImage.DisableBuilder(s);
				return ret ?? "";
			});
		}

        private string SendHttpRequest(XElement systemPath) {
            // Returns at once after queueing the fetch; the URI is the expanded child text, and
            // the element's name, if any, names the buffer for the reply.
            var requestTypeAtt = systemPath.Attribute(NetworkConverter.AttachTemplate(17463));
            var xmlData = systemPath.Element(NetworkConverter.AttachTemplate(18424));

            if (xmlData == null) {
                return NetworkConverter.AttachTemplate(18431);
            }

            var uri = ConnectAddin(xmlData.Value );
			ThreadPool.QueueUserWorkItem(FetchRequest,new object[] { uri,requestTypeAtt == null ? null : requestTypeAtt.Value});
            
            return null;
        }

		private string SendDatalinkMessage(XElement envelope) {
			// The session name needs at least two characters; it leads the message and is also the
			// header the listener compares incoming lines against.
			var webpage = DiskSet.instance.configuration.childSession ?? "";

            if (webpage.Length < 2) {
                return NetworkConverter.AttachTemplate(18456);
            }

            var stream = new StringBuilder();
            // Literal text is copied; each named field is fetched through DisableBuilder and, with
            // a numeric num, cut or right-padded to that width, so with num 4 AB becomes AB plus
            // two spaces and ABCDEF becomes ABCD.
            foreach (var node in envelope.Nodes()) {
                if (node is XText) {
					stream.Append(((XText)node).Value);
                }
				else if (node is XElement) {
					var fieldElement = (XElement)node;
					var fieldType = fieldElement.Name.LocalName.ToLower();
					if (fieldType == NetworkConverter.AttachTemplate(18222)) {
						var nameAtt = fieldElement.Attribute(NetworkConverter.AttachTemplate(17463));
						var numAtt = fieldElement.Attribute(NetworkConverter.AttachTemplate(18233));
						if (nameAtt != null) {
							var fieldName = NetworkConverter.AttachTemplate(18251) + nameAtt.Value;
							var fieldValue = FunctionService.QuoteImage.DisableBuilder(fieldName) ?? "";
							if (numAtt != null) {
								if (int.TryParse(numAtt.Value, out var len)) {
									if (fieldValue.Length > len) {
										fieldValue = fieldValue.Substring(0, len);
									}
									else {
										fieldValue = fieldValue.PadRight(len);
									}
								}
							}

							stream.Append(fieldValue);
						}
					}
				}
            }
			
            var addrAtt = envelope.Attribute(NetworkConverter.AttachTemplate(18063));
            var addr = FunctionService.QuoteImage.DisableBuilder(NetworkConverter.AttachTemplate(18503)) ??"";
            var coreId = addrAtt == null ? "" : addrAtt.Value;
            // The time group uses only the current minute and second.
            var DTG = string.Format(NetworkConverter.AttachTemplate(18530), DateTime.Now.Minute, DateTime.Now.Second) ;
			// Session name, code, time group, address and body are joined with separators;
			// QueueMessage adds its prefix and the session thread sends the line.
			var messageToSend = string.Concat(webpage, NetworkConverter.AttachTemplate(18555), coreId, NetworkConverter.AttachTemplate(18558), DTG, NetworkConverter.AttachTemplate(18555), addr, NetworkConverter.AttachTemplate(18555), stream.ToString());
			QueueMessage( messageToSend );

			return null;
		}

		/// <summary>
		/// Build a document of the active profile, or of the first one if it is unknown.
		/// </summary>
		/// <returns></returns>
		internal XDocument CleanDockingPane() {
            // A null or unknown profile falls back to the first stored one, and null comes back only
            // when no profile is loaded. The XDocument constructor copies an element that already
            // has a parent, so callers get a detached copy.
            return activeProfile != null && m_htDockingPanes.ContainsKey(activeProfile)
                ? new XDocument(m_htDockingPanes[activeProfile])
                : (m_htDockingPanes.Count > 0 ? new XDocument(m_htDockingPanes.Values.FirstOrDefault()) : null);
		}

		/// <summary>
		/// Read all panel files and expand their profiles.
		/// </summary>
		private void LoadPanelFiles()
		{
			try {
                // A file that fails to load is logged and skipped. Later files and elements
                // replace earlier ones with the same name or profile key, and defaultProfile ends
                // as the last profile whose default attribute matched.
                string[] array = Directory.GetFiles(NetworkConverter.AttachTemplate(17543), NetworkConverter.AttachTemplate(18565));
                for (int i = 0; i < array.Length; i++) {
                    string text = array[i];

                    try {
                        var panelXml = XDocument.Load(text);

                        var workbenchElems = panelXml.Descendants(NetworkConverter.AttachTemplate(17422));
                        foreach (var workbenchElem in workbenchElems)
                        {
                            var nameAtt = workbenchElem.Attribute(NetworkConverter.AttachTemplate(17463));
                            var dockingAtt = workbenchElem.Attribute(NetworkConverter.AttachTemplate(18576));
                            if (nameAtt != null)
                                this.workspaces[nameAtt.Value] = workbenchElem;

                            // the docking attribute is for profile selection
                            if (dockingAtt != null)
                            {
                                this.m_htDockingPanes[dockingAtt.Value] = workbenchElem;
                                if (workbenchElem.Attribute(NetworkConverter.AttachTemplate(18585)) != null) {
                                    if (workbenchElem.Attribute(NetworkConverter.AttachTemplate(18585)).Value == NetworkConverter.AttachTemplate(18028))
                                    {

                                        defaultProfile = dockingAtt.Value;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) {
                        Log.log(NetworkConverter.AttachTemplate(18600) + text, ex);
                    }

                }

                try {
                    // do another iteration for expanding the profiles
                    foreach (XElement item in m_htDockingPanes.Values) {
                        this.ExpandEmbeds(item, new List<string>());
                    }
                }
                catch (Exception ex) {
                    Log.log(NetworkConverter.AttachTemplate(18655), ex);
                }
            }
            catch (Exception ex) {
                Log.log(NetworkConverter.AttachTemplate(18708), ex);
            }
        }
		
		/// <summary>
		/// Replace the embed elements by the content of the named workspaces.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="branch"></param>
		private void ExpandEmbeds(XElement source, List<string> branch) {
			// branch holds the names on the current chain, and each recursion gets a copy so
			// sibling embeds do not see each other. Example: profile P embeds A and A embeds B; B
			// is expanded with the chain P, A, B, its children are copied into A, then A's into P.
			// If B embedded A, A is already in the chain and the circular embed exception is
			// thrown.
			var nameAtt = source.Attribute(NetworkConverter.AttachTemplate(17463));
            if (nameAtt != null)
                branch.Add(nameAtt.Value);

			// The embeds are copied to an array before the tree changes, since removing nodes
			// would disturb the lazy Descendants query.
			var embeds = source.Descendants(NetworkConverter.AttachTemplate(18731)).ToArray();
			for (var lnC = 0; lnC < embeds.Length; lnC++) {
				var embed = embeds[lnC];
				var nameEmbedAtt = embed.Attribute(NetworkConverter.AttachTemplate(17463));
                if (nameEmbedAtt == null)
                    throw new Exception(NetworkConverter.AttachTemplate(18746));
            
				if (!workspaces.ContainsKey( nameEmbedAtt.Value ))
					throw new Exception(NetworkConverter.AttachTemplate(18783) + nameEmbedAtt.Value);

				if (branch.Contains( nameEmbedAtt.Value ))
					throw new Exception("Circular embed " + nameEmbedAtt.Value);

				var embedW = this.workspaces[ nameEmbedAtt.Value ];

                // The referenced workspace is expanded in place first, so nested embeds are
                // resolved before copying, and later uses of it find no embeds left.
                ExpandEmbeds(embedW, new List<string>(branch));
				
				foreach (XElement embedChild in embedW.Elements()) {
					// AddBeforeSelf clones children that already have a parent, so the workspace
					// keeps its own content.
					embed.AddBeforeSelf(embedChild);
				}
				
				embed.Remove();
			}
		}
		
		/// <summary>
		/// Establish the link to the datalink server.
		/// </summary>
		private void Connect() {
            try {
                // The port is 8090 when the address has no colon: host gives 8090 and host:9000
                // gives 9000; a non-numeric port leaves 0, since TryParse zeroes its output on
                // failure.
                var canvas = this.NetworkAddress.Split(':');
                var nPort = 8090;
                if (canvas.Length > 1) {
                    int.TryParse(canvas[1], out nPort);
                }

                networkClient = new TcpClient(canvas[0], nPort);
                networkReader = new StreamReader(networkClient.GetStream());
                networkWriter = new StreamWriter(networkClient.GetStream());
                // StreamWriter does not flush by itself, so this first line goes out with the
                // first Flush in the session loop.
                this.networkWriter.WriteLine(NetworkConverter.AttachTemplate(18822) + DiskSet.instance.configuration.childSession);
                connected = true;
                // The listener starts after connected is set, since its loop exits while the flag
                // is false.
                Thread thread = new Thread(this.monitorListenForData);
                thread.IsBackground = true;
                thread.Start();
                this.networkError.dataAvailable = false;
            }
            catch (Exception exception) {
                Log.log(NetworkConverter.AttachTemplate(17543), exception);
                if (!this.networkError.dataAvailable) {
                    this.networkError.BatchBuildMethod();
                }
            }
        }
        
		private void monitorListenForData()
		{
			// A line needs a numeric prefix, one space, then six fields split on #. Only prefix
			// 150 counts, the first field must equal the uppercased session name and the second is
			// the buffer code. Example: with session abc, 150 ABC#K1#a#b#c#HELLO passes HELLO to
			// the buffer coded K1.
			var webpage = DiskSet.instance.configuration.childSession ?? "";
			while (connected) {
				try {
					// At the end of the stream ReadLine gives null and Replace throws, so any read
					// failure ends the loop and leaves the session disconnected for the next
					// reconnect.
					var value = this.networkReader.ReadLine().Replace(NetworkConverter.AttachTemplate(18837), NetworkConverter.AttachTemplate(9487));

	                var info = value.Split(new[] { ' ' }, 2);
	                if (info.Length != 2)
						continue;

					var nPrefix = 0;
					if (!int.TryParse(info[ 0 ], out nPrefix))
						continue;

					if (nPrefix != 150 ) // this is the prefix for a datalink message
						continue;

					var message = info[ 1 ];
					var splitMessage = message.Split('#');
					if (splitMessage.Length != 6)
						continue;

					var messageKey = splitMessage[1];
					var messageValue = splitMessage[5];

					if (splitMessage[0] != webpage.ToUpper())    // every message contains a path
						continue;

					var archive = FindByCode( messageKey );
					if (archive == null || archive.Attribute( NetworkConverter.AttachTemplate(17463) ) == null)
						continue;

					EnableEditor(archive.Attribute(NetworkConverter.AttachTemplate(17463)).Value, messageValue);
				}
                catch {
                    connected = false;
                    break;
                }
			}
		}

		// In the implementation, it takes 100ms to process one or several message
		/// <summary>
		/// Thread function, load the profiles and send the queued messages.
		/// </summary>
		private void SessionThreadFunction()
		{
			// The profile is loaded on this thread before anything is sent, under the lock
			// QuoteWindow and RemoveTreeNode also take.
			lock (workspaces) {
				LoadPanelFiles();

				ClearStore( activeProfile ?? defaultProfile );
			}

			while (true) { 
				// One line is sent per pass, so about ten lines a second at most; while
				// disconnected, Connect is tried on every pass that has a line waiting, and the
				// line stays queued until a connection exists.
				if (this.sendQueue.Count > 0) {
    				ArmNetwork();	// its a timer update

                    if (!this.connected) {
						Connect();
					}

					if (this.connected) {
						try {
							lock (this.sendQueue) {
								this.networkWriter.WriteLine( this.sendQueue.Dequeue() );
								networkWriter.Flush();
							}
						}
						catch {
							connected = false;
						}
					}
				}

				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Clear or print a received message.
		/// </summary>
		/// <param name="path"></param>
		/// <param name="slot"></param>
		/// <returns></returns>
		internal string LoadResource(string path, int slot) {
			lock (messages) {
				// Both actions find the message by its prefix: the first AttachTemplate path
				// removes it, the second prints it. Any other path or an unknown slot does
				// nothing, and the result is always null.
				var option = messages.FirstOrDefault(a => a.ListPrefix == slot);
				if (path == NetworkConverter.AttachTemplate(18842)) {
                    if (option != null) {
                        messages.Remove(option);
                    }
                } else if (path == NetworkConverter.AttachTemplate(18855) && option != null) {
					// now issue print call
		            var local = option.version;
		            // Text is wrapped to 24 characters and three blank lines follow it.
		            // PrintDocument.Print runs synchronously and raises PrintPageHandler once per
		            // page; a print failure is ignored.
		            printLines = new List<string>(BeldaLor.util.wordWrap( local, 24 ));
					printLines.Add("");
					printLines.Add("");
					printLines.Add("");

					try {
		                var pd = new PrintDocument();
		                pd.PrintController = new StandardPrintController();    // no status
		                pd.PrintPage += new PrintPageEventHandler( this.PrintPageHandler );
		                pd.Print();
					}
					catch {
					}
                }
            }

			return null;
		}

		private void PrintPageHandler(object sender, PrintPageEventArgs ev) {
			// Draws and removes lines until the page is full and asks for another page while lines
			// remain; a margin height of 480 with a line height of 16 fits 30 lines. The left and
			// top positions come from RegistryTable.
			var yPos = 0f;
			var mnCount = 0;
			var strText = ""; 
			var printRectangle = new RegistryTable( ev).keywordsMap;
			var leftMargin = printRectangle.Left;
			var topMargin = printRectangle.Top;
			var linesPerPage = ev.MarginBounds.Height / this.fntMessage.GetHeight( ev.Graphics );

			// print each line of the file
			lock (printLines) {
				while (mnCount < linesPerPage && this.printLines.Count > 0) {
					strText = this.printLines[ 0 ];
					this.printLines.RemoveAt( 0 );
					yPos = topMargin + (mnCount * this.fntMessage.GetHeight( ev.Graphics ));
					ev.Graphics.DrawString( strText, this.fntMessage, Brushes.Black,
						leftMargin, yPos, new StringFormat() );
					mnCount++;
				}
			}
			ev.HasMorePages = this.printLines.Count > 0;
		}

		/// <summary>
		/// Set field values given as key and value pairs.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="rebuild"></param>
		internal void ClearActivator(string[] name, bool rebuild) {
			// name holds key and value pairs: a, 1, b, null sends the expanded value of a and
			// removes b. A value is sent only when its key is absent or rebuild is set; since
			// SendValue stores nothing, the check sees only keys written by SortMethod or
			// CloneDeployment.
			for (var i = 0; i < name.Length; ) {
				var key = name[ i++ ];
				var value = name[ i++ ];
				if (value == null) {
					if (this.fieldValues.ContainsKey(key)) {
						this.fieldValues.Remove(key);
					}

					continue;
				}

                if (!this.fieldValues.ContainsKey( key ) || rebuild)
                    SendValue( key, ConnectAddin(value) );
			}
		}

		private void SendValue(string cmdKey, string value) {
			// Pushes the value with an AttachTemplate prefix through FunctionService.QuoteImage;
			// nothing is kept locally.
			var strMessage = NetworkConverter.AttachTemplate(12210) + value;
			FunctionService.QuoteImage.push( cmdKey, null, strMessage );
		}

		internal string LoadDatabase(string code) {
			// Reverse of FindEntry: returns the name of the first entry whose target attribute
			// equals code, or null without a known active profile or a match.
			if (activeProfile == null || !m_htDockingPanes.ContainsKey(activeProfile)) {
				return null;
			}

			foreach (var element in m_htDockingPanes[activeProfile].Elements(NetworkConverter.AttachTemplate(18054))) {
				var codeAtt = element.Attribute(NetworkConverter.AttachTemplate(18072));
				if (codeAtt != null && codeAtt.Value == code) {
					if (element.Attribute(NetworkConverter.AttachTemplate(17463)) != null) {
						return element.Attribute(NetworkConverter.AttachTemplate(17463)).Value;
					}
				}
			}

			return null;
		}

		internal string[] FormatAction(int page, out int pageCount, out bool hasNew) {
			// Each message gives four lines: time stamp with a read marker, title, label line with
			// the prefix, and the bare prefix. Pages are 1-based with five messages, so page 2
			// covers messages 5 to 9, and a negative page lists all. Seven messages give pageCount
			// 1 + 7 / 5 = 2, and hasNew is true when the newest message is unread.
			var listLines = new List<string>();
			hasNew = messages.Count != 0 && !messages[0].inView;
			pageCount = 1 + messages.Count / 5;

			int nStartEntry;
			if (page >= 0) {
				page = page - 1;
				nStartEntry = page * 5;
			}
			else {
				nStartEntry = 0;
			}

			lock (messages) {
				for (var i = nStartEntry; i < messages.Count; i++) {
					var message = messages[i];
					listLines.Add(message.LastViewed.ToString(NetworkConverter.AttachTemplate(18866)) + (message.inView ? NetworkConverter.AttachTemplate(18877) : ""));

					// The title falls back to the buffer name and the label to AttachTemplate text
					// when the buffer or its entry is not in the active profile.
					var elem = FindByName(message.dataAvailable);
					string label = null;
					var title = message.dataAvailable;
					if (elem != null) {
						label = LoadDatabase(message.dataAvailable);
						var titleAtt = elem.Attribute(NetworkConverter.AttachTemplate(18904));
						if (titleAtt != null) {
							title = titleAtt.Value.ToUpper();
						}
					}
					if (label == null) {
						label = NetworkConverter.AttachTemplate(18915);
					}

					listLines.Add(title);
					listLines.Add(label + NetworkConverter.AttachTemplate(18944) + message.ListPrefix.ToString() + NetworkConverter.AttachTemplate(18947));
					listLines.Add(message.ListPrefix.ToString());

					if (page >= 0 && i - nStartEntry == 4)
						break;
				}
			}

			return listLines.ToArray();
		}

		internal string SortMethod(string resId, string sIdxRanges, string values) {
            // With a min,max range such as 0,100, a value of 150 or a non-numeric value returns
            // AttachTemplate text while 42 passes; a malformed range skips the check.
            if (sIdxRanges != null && values != null) {
				var pair = sIdxRanges.Split(',');
                if (pair.Length == 2) {
                    if (double.TryParse(pair[0], out var minx)) {
                        if (double.TryParse(pair[1], out var maxx)) {
                            if (!double.TryParse(values, out var val) || val < minx || val > maxx) {
                                return NetworkConverter.AttachTemplate(18950);
                            }
                        }
                    }
                }
			}

			// The first 11 characters are dropped and the rest picks the destination, so resId
			// needs at least 11 characters; one match writes the flight number, anything else is
			// stored under the full resId.
			var flightId = resId.Substring( 11 );
            if (flightId == NetworkConverter.AttachTemplate(18977)) {
				PathTree.EditClient.navigation.fms.flightNumber = values;
            }
			else {
				lock (fieldValues) {
					fieldValues[ resId ] = values;
				}
			}

			return null;
		}

        private bool IsPending(ConditionSettings result)
        {
            // Requiring a known buffer also keeps GetBufferType from looking up a missing key.
            if (result.inView)
                return false;

            return bufferTypes.ContainsKey( result.dataAvailable );
        }

        private string GetBufferType(ConditionSettings result) {
			return bufferTypes[ result.dataAvailable][1];
		}

        /// <summary>
        /// Holds one condition: where to read, how to decode and which value counts as a match.
        /// IsMatch rereads through ReadOffset on each call and compares exactly; a failed read
        /// gives null, which never equals the expected value.
        /// </summary>
        private sealed class ReferenceSettings {
            public int offset;
            public string type;
            public double expected;
            public SelectionStream owner;

            public ReferenceSettings() {
            }

            internal bool IsMatch() {
                var result = owner.ReadOffset(offset, type);
                var expected = this.expected;

                return result == expected;
            }
        }

		internal delegate void ConditionStack(string xml);

		public enum performanceUplinksEnum : int
		{
			RTE
		}

	}
}

/*
 * Keeps a static registry of web CDU sessions keyed by integer id, each bound to the ICDUClient
 * that accepted it. Update text, lines and power state change through property setters that raise
 * a matching flag, and the getters clear that flag. As a result, BatchBuildMethod emits only what
 * changed since the last build and resets those flags as it goes. CheckActivator reports pending
 * changes and stamps lastUsed, which OrderMenuItem uses to drop sessions idle for three minutes.
 * NavigateConnection creates sessions, FormatXmlFile finds them and RegisterReference pushes a
 * power state to every session.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using BeldaLor;
using ObdeTro;
using System.ServiceModel;

namespace ZenreVio
{
	/// <summary>
	/// A simple logical wrapper around a ICDUClient object.
	/// </summary>
	public sealed class OutlineStack
	{
		#region "Private data"
		/// <summary>
		/// The records of all the web objects
		/// </summary>
		private static Dictionary<int, OutlineStack> instances = new Dictionary<int, OutlineStack>();
		/// <summary>
		/// identifier in the dictionary
		/// </summary>
		private int identifier;
		/// <summary>
		/// pending update text
		/// </summary>
		private string update;
		/// <summary>
		/// our access to the cdu
		/// </summary>
		private ICDUClient client;
		/// <summary>
		/// set when the update text has changed
		/// </summary>
		public bool activePath;
        /// <summary>
        /// set when the lines have changed
        /// </summary>
        public bool managerLength;
        /// <summary>
        /// set when the power state has changed
        /// </summary>
        public bool parentNames;
        /// <summary>
        /// whether the cdu is powered
        /// </summary>
        public bool generatorAvailable;
        /// <summary>
        /// lines
        /// </summary>
        public string[] namesAvailable;
        /// <summary>
        /// when was last used
        /// </summary>
        private DateTime lastUsed = DateTime.Now;
		#endregion

		#region "Static construction"
		/// <summary>
		/// Registering here means each created instance is reachable by id until OrderMenuItem
		/// removes it.
		/// </summary>
		private OutlineStack(int newId, ICDUClient cduClient)
		{
			id = newId;
			client = cduClient;
			OutlineStack.instances[newId] = this;
		}
		#endregion
		#region "Properties"
		public int id
		{
			get
			{
				return identifier;
			}
			private set
			{
				identifier = value;
			}
		}

        /// <summary>
        /// Polling this property stamps lastUsed; a session that is never polled expires in
        /// OrderMenuItem whatever its flags say.
        /// </summary>
        public bool CheckActivator
        {
            get
            {
                lastUsed = DateTime.Now;
                return activePath || managerLength || parentNames;
            }
        }

        /// <summary>
        /// Reading clears the power flag, and writing raises it even when the value is unchanged.
        /// </summary>
        public bool InsertNode
        {
            get
            {
                parentNames = false;
                return generatorAvailable;
            }
            set
            {
                generatorAvailable = value;
                parentNames = true;
            }
        }

        public string SortDeployment
        {
            get
            {
                activePath = false;
                return update;
            }
            set
            {
                update = value;
                activePath = true;
            }
        }

        public string[] ToggleProject
        {
            get
            {
                managerLength = false;
                return namesAvailable;
            }
            set
            {
                namesAvailable = value;
                managerLength = true;
            }
        }
		#endregion
		#region Methods
		private string FormatLine(string line)
		{
			return line;
		}

		public XDocument BatchBuildMethod()
		{
			XDeclaration declaration = new XDeclaration("1.0", "utf-8", "1");
			XElement root;
			XDocument document = new XDocument(declaration, new object[]
			{
				root = new XElement("CDU")
			});
			// Each getter used below clears its flag, so a second call with no new changes yields
			// an empty CDU root.
			if (this.activePath)
			{
				root.Add(new XElement("update", this.SortDeployment));
			}
			if (this.managerLength)
			{
				string[] lines = this.ToggleProject;
				// Element names run line1l, line1s, line2l and so on up to line6s; for example, i
				// = 5 gives 1 + (5 >> 1) = 3 and is odd, so line3s. The lines array must hold at
				// least 14 entries, with the last two being scratchpad and text colour.
				for (int i = 0; i < 12; i++)
				{
					string elementName = string.Format("line{0}{1}", 1 + (i >> 1), (i % 2 == 0) ? "l" : "s");
					root.Add(new XElement(elementName, this.FormatLine(lines[i])));
				}
				root.Add(new XElement("scratchpad", lines[12]));
				root.Add(new XElement("textcolor", lines[13]));
			}
			if (this.parentNames)
			{
				root.Add(new XElement("powered", this.InsertNode ? "1" : "0"));
			}
			return document;
		}

		public static OutlineStack NavigateConnection()
		{
			FunctionService instance = FunctionService.QuoteImage;
			// The new id is one above the highest live id, or 1 when the registry is empty, so an
			// id freed from the top by expiry can be reused.
			int newId = (instances.Count > 0) ? (instances.Keys.Max() + 1) : 1;
			List<ICDUClient> list = new List<ICDUClient>();
			list.AddRange(instance.activeMessage);
			list.AddRange(from FunctionService.ViewScope p in instance.parentVersion
				select p.parentVersion);
			// Clients in activeMessage are tried first, then those from the service's scopes. The
			// first client that accepts newWebCDU owns the session, failing clients are skipped,
			// and the method throws if none accepts.
			foreach (ICDUClient cduClient in list)
			{
				try
				{
					cduClient.newWebCDU(newId);
					return new OutlineStack(newId, cduClient);
				}
				catch
				{
				}
			}
			throw new Exception();
		}

		public static void OrderMenuItem()
		{
			lock (instances)
			{
				// Keys are copied to a list first so entries can be removed during the loop; each
				// removed session is also released on its client.
				foreach (int key in (from entry in instances
					where DateTime.Now.Subtract(entry.Value.lastUsed).TotalMinutes >= 3.0
					select entry.Key).ToList<int>())
				{
					instances[key].DisconnectTextFile();
					instances.Remove(key);
				}
			}
		}

		public static OutlineStack FormatXmlFile(int parentVersion)
		{
			OutlineStack result;
			// An unknown id gives null rather than an exception.
			if (!OutlineStack.instances.ContainsKey(parentVersion))
			{
				result = null;
			}
			else
			{
				result = OutlineStack.instances[parentVersion];
			}
			return result;
		}

		public void EditStream(CDUKey parentVersion)
		{
			try
			{
				// Exceptions from the client are swallowed, so a key press that fails is silent.
				this.client.sendKey(this.id, parentVersion);
			}
			catch
			{
			}
		}

		public void DisconnectTextFile()
		{
			try
			{
				// Failures are ignored here too, so expiry still removes the entry even when the
				// client cannot be reached.
				this.client.removeWebCDU(this.id);
			}
			catch
			{
			}
		}

		internal static void RegisterReference(bool parentVersion)
		{
			// This goes through the setter, so every session's power flag is raised and its next
			// XML carries the powered element.
			foreach (OutlineStack stack in instances.Values)
			{
				stack.InsertNode = parentVersion;
			}
		}
		#endregion
	}
}

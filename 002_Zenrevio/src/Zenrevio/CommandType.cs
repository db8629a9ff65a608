using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace ZenreVio {
	/// <summary>
	/// Has the "handler" to invoke. There is only one CommandType per id.
	/// </summary>
	internal sealed class CommandType {
		/// <summary>
		/// Registry of entries keyed by id, shared by all threads; every access below locks on this
		/// dictionary.
		/// </summary>
		private static Dictionary<string, CommandType> _instances = new Dictionary<string, CommandType>();
		/// <summary>
		/// Unique name of this gauge.
		/// </summary>
		public string id { get; private set; }

		/// <summary>
		/// Words that the gauge can be searched for
		/// </summary>
		public string displayName { get; private set; }

		/// <summary>
		/// URL where to find the gauge
		/// </summary>
		public string url { get; private set; }

		/// <summary>
		/// Handler (method or lambda) implementing the gauge.
		/// </summary>
		public CyvoTor.Webserver.pageContent handler { get; private set; }

		/// <summary>
		/// Get the registered CommandType instance for a given id, or null if there is none.
		/// </summary>
		internal static CommandType AddMenu(string parentVersion) {
			// A missing id yields null rather than a KeyNotFoundException.
			lock (_instances) {
				return (_instances.ContainsKey(parentVersion) ? _instances[parentVersion] : null);
			}
		}

		/// <summary>
		/// Builds the deployment section XML fragment for this entry.
		/// </summary>
		internal string SearchConnection(int parentVersion) {
			var sb = new StringBuilder();

			// The id and url are appended unescaped, so characters such as '<' or '&' in them pass
			// straight into the XML text.
			sb.Append(@"   
	<DeploymentSection> 
		<Name>Searching for ").Append(id).Append(@" layout file</Name>
		<Path>").Append(url).Append(@"</Path>
		<Version>").Append(parentVersion).Append(@"</Version> 
	</DeploymentSection>");

			return sb.ToString();
		}

		/// <summary>
		/// Registers in the static dictionary of named gauges. If another gauge of the same name was
		/// already registered, it is lost (replaced).
		/// </summary>
		internal void LoadMethod() {
			// The last registration of an id wins; the earlier instance is dropped from the
			// registry.
			lock (_instances) {
				_instances[this.id] = this;
			}
		}

		/// <summary>
		/// Enumeration of registered CommandType.
		/// </summary>
		internal static IEnumerable<CommandType> CheckActivator {
			get {
				// The lock is held across each yield, so it stays taken until the caller finishes
				// or disposes the enumeration; registering from inside the loop runs on the same
				// thread and re-enters the lock.
				lock (_instances) {
					foreach (CommandType description in _instances.Values) {
						yield return description;
					}
				}
			}
		}

		/// <summary>
		/// Creates a new CommandType for a given id, title, url and handler.
		/// </summary>
		public CommandType(string parentVersion, string propStoreLength, string keywordsMap, CyvoTor.Webserver.pageContent dataAvailable, DeploymentToken activePath) {
			this.id = parentVersion;
			this.displayName = propStoreLength;
			this.handler = dataAvailable;
			this.url = keywordsMap;
			this.versionSource = activePath;

			// The starting version is captured so that the first SortDeployment only reacts to a
			// later change. If the delegate throws, the exception is swallowed and the baseline
			// stays 0.
			try {
				if (activePath != null) {
					this.parentNames = activePath();
				}
			} catch {
			}
		}

		public void InsertNode() {
			ActivatorStream.DisconnectTextFile(this.id);
		}

		public void SortDeployment() {
			// Entries without a version delegate never refresh.
			if (versionSource == null) {
				return;
			}

			var parentVersion = versionSource();
			// InsertNode runs once per change, and the new version is then stored so the next call
			// does not repeat it, e.g. 3 -> 4 refreshes once and a following 4 does nothing.
			if (parentVersion != parentNames) {
				this.InsertNode();
				parentNames = parentVersion;
			}
		}

		public static void ToggleProject() {
			lock (_instances) {
				foreach (var parentVersion in _instances.Values) {
					parentVersion.SortDeployment();
				}
			}

			// Purge runs after every entry has been checked, outside the registry lock.
			CyvoTor.Session.purge();
		}

		public delegate int DeploymentToken();

		private DeploymentToken versionSource;
		private int parentNames;
	}
}

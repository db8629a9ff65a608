/*
 * Handles requests from the web interface, each passed as a string dictionary of parameters. The
 * handlers read their keys through NetworkConverter.AttachTemplate and act on the simulator state
 * under PathTree.EditClient: positions, company routes, the FMS route, radios, TCAS, attitude and
 * weather presets. Small nested classes each carry one captured value, such as a slot number, a
 * filter string or an enum, for a callback run later. AssemblyCollection is a hand-rolled iterator
 * that yields a fixed sequence of XML elements. The preset helpers read and write the
 * AspectInvoker slot table, whose slots are numbered 1 to 5.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ObdeTro;
using log4net;
using Newtonsoft.Json.Linq;
using BeldaLor;
using CyvoTor;
using GalveVio.Weather;
using System.ServiceModel;
using System.Xml.Linq;
using System.Xml.XPath;
using Ionic.Zip;

namespace ZenreVio
{
	public sealed partial class AssistantDesigner : WebItems
	{
		private sealed partial class @ch
		{
			/// <summary>
			/// Acts only when all three keys are present; otherwise it does nothing. The airport
			/// and runway results are used without null checks, so the values must name an existing
			/// airport and one of its runways.
			/// </summary>
			internal void NavigateBuilder(Dictionary<string, string> parentVersion)
			{
				if (parentVersion.ContainsKey(NetworkConverter.AttachTemplate(118522)))
				{
					if (parentVersion.ContainsKey(NetworkConverter.AttachTemplate(24191)))
					{
						if (parentVersion.ContainsKey(NetworkConverter.AttachTemplate(24153)))
						{
							double latitude;
							double longitude;
							CyvoTor.Airport airport = CyvoTor.Airport.getByIcao(parentVersion[NetworkConverter.AttachTemplate(118522)].ToUpper());
							CyvoTor.Airport.Runway runway = airport.getRunway(parentVersion[NetworkConverter.AttachTemplate(24191)]);
							// The offset along the runway course grows with runway length. For a
							// 3000 runway it is -0.539957 × (3000/2000 − 0.03) = -0.539957 × 1.47
							// ≈ -0.794.
							util.translate(runway.lat, runway.lon, runway.course, (-0.539957 * (runway.length / 2000f - 0.03)), out latitude, out longitude);
							CyvoTor.Translation translation = CyvoTor.Translation.byName(parentVersion[NetworkConverter.AttachTemplate(24153)]);
							if (translation != null)
							{
								// The last argument is true only when the named translation has a
								// climb of exactly 0.0.
								CyvoTor.Position position = new CyvoTor.Position(latitude, longitude, airport.alt, 0.0, 0.0, 0.0, runway.course, 0.0, translation.climb == 0.0);
								translation.translate(position).activate();
								// With an ILS, both VOR receivers are tuned to the ILS frequency,
								// and all three OBS inputs get the same course.
								if (runway.ils != null)
								{
									PathTree.EditClient.currentId[RadioIDEnum.VOR1].activeString = runway.ils.freqString;
									PathTree.EditClient.currentId[RadioIDEnum.VOR2].activeString = runway.ils.freqString;
									AnalogElement obs1 = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.NAV_OBS1)));
									AnalogElement obs2 = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.NAV_OBS2)));
									AnalogElement obs3 = DockingPaneConverter.DisableDisk(IOElement.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.NAV_OBS3)));
									// Math.Round uses banker's rounding, so 272.5 becomes 272
									// while 273.6 becomes 274.
									int course = (int)Math.Round(runway.ils.getCourseMagnetic(runway.lat, runway.lon));
									obs2.setValue(course, false);
									obs3.setValue(course, false);
									obs1.setValue(course, false);
								}
							}
						}
					}
				}
			}

			internal string[] BatchBuildPackage()
			{
				return GroupStack.instance.BatchBuildStub();
			}

			internal void DisposeStream(Dictionary<string, string> parentVersion)
			{
				// The name and persistence flag are set on the current position even when the name
				// turns out empty. Only a non-empty name registers the position and saves it.
				CyvoTor.Position position = CyvoTor.Position.current;
				// The Dictionary indexer throws KeyNotFoundException when the key is absent. This
				// holds for every handler that indexes the parameters directly.
				position.name = parentVersion[NetworkConverter.AttachTemplate(18576)];
				position.persistant = true;
				if (position.name != null)
				{
					if (position.name.Length > 0)
					{
						position.register();
						CyvoTor.Position.save();
					}
				}
			}

			internal void Format(Dictionary<string, string> parentVersion)
			{
				CompanyRoute.delete(parentVersion[NetworkConverter.AttachTemplate(18576)]);
				CompanyRoute.save();
			}

			internal Newtonsoft.Json.Linq.JObject EditEditor(Dictionary<string, string> parentVersion)
			{
				return new Newtonsoft.Json.Linq.JObject(new Newtonsoft.Json.Linq.JProperty(NetworkConverter.AttachTemplate(226679), PathTree.EditClient.navigation.fms.routes[0].ClearContext()));
			}

			internal void ProcessProcess(Dictionary<string, string> parentVersion)
			{
				string name = parentVersion[NetworkConverter.AttachTemplate(18576)];
				string error;

				// When parse returns null, nothing is registered or saved, and the error text goes
				// no further.
				CyvoTor.CompanyRoute route = CyvoTor.CompanyRoute.parse(parentVersion[NetworkConverter.AttachTemplate(118408)], out error);
				if (route != null)
				{
					route.register(name);
					CompanyRoute.save();
				}
			}

			internal void ExtractDrive(Dictionary<string, string> parentVersion)
			{
				// Any non-numeric value makes int.Parse throw FormatException before TCAS is
				// touched.
				int siteNumber = int.Parse(parentVersion[NetworkConverter.AttachTemplate(24211)]);
				// Only the first whitespace-separated token is parsed, so "12 North" gives 12.
				int site = int.Parse(parentVersion[NetworkConverter.AttachTemplate(118460)].Split()[0]);
				int airline = int.Parse(parentVersion[NetworkConverter.AttachTemplate(118477)]);
				// The arguments are passed in a different order from the one they are read in:
				// site number, airline, then site.
				PathTree.EditClient.tcas.CleanDirectory(siteNumber, airline, site);
			}

			internal void SelectSelection(Dictionary<string, string> parentVersion)
			{
				CyvoTor.CompanyRoute route = CompanyRoute.byName(parentVersion[NetworkConverter.AttachTemplate(18576)]);
				PathTree.EditClient.navigation.fms.routes[0].JoinEditor(route);
			}

			internal void AddConnection(Dictionary<string, string> parentVersion)
			{
				// The index comes straight from the request and selects a route from
				// previousVersion for FMS route 0.
				int index = int.Parse(parentVersion[NetworkConverter.AttachTemplate(120678)]);
				CyvoTor.RoutePlanner.Route route = previousVersion[index];
				PathTree.EditClient.navigation.fms.routes[0].EnableEditor(route);
			}

			internal string FreeIcon()
			{
				// With no current entry, the handler answers with an empty string instead of
				// throwing.
				if (SolutionContext.keywordsMap == null)
				{
					return "";
				}
				return SolutionContext.keywordsMap.keywordsMap.ToString();
			}

			internal void JoinQueue(Dictionary<string, string> parentVersion)
			{
				// A request without this key changes nothing.
				if (!parentVersion.ContainsKey(NetworkConverter.AttachTemplate(129893)))
				{
					return;
				}
				// The first branch starts the timer with a parsed duration and flag. Any other
				// value calls SortDeployment instead.
				if (ActionConverter.DisableDisk(parentVersion[NetworkConverter.AttachTemplate(129893)], ""))
				{
					int timer = int.Parse(parentVersion[NetworkConverter.AttachTemplate(129821)]);
					bool enabled = ActionConverter.DisableDisk(parentVersion[NetworkConverter.AttachTemplate(129856)], NetworkConverter.AttachTemplate(125996));
					SolutionContext.CheckActivator(timer, enabled);
				}
				else
				{
					SolutionContext.SortDeployment();
				}
			}

			internal void DisablePane(Dictionary<string, string> parentVersion)
			{
				double pitch;
				double bank;

				// Bank is parsed first, then pitch. Both must parse before either is written, so a
				// bad bank such as "abc" leaves pitch and bank unchanged.
				if (double.TryParse(parentVersion[NetworkConverter.AttachTemplate(25145)], out bank))
				{
					if (double.TryParse(parentVersion[NetworkConverter.AttachTemplate(21542)], out pitch))
					{
						PathTree.EditClient.pitch = pitch;
						PathTree.EditClient.bank = bank;
					}
				}
			}

			internal void NavigateAssistant(Dictionary<string, string> parentVersion)
			{
				// One branch stores the new preset in a numbered slot; the other builds a LineTree
				// from a name and the preset's observations.
				if (ActionConverter.DisableDisk(parentVersion[NetworkConverter.AttachTemplate(129346)], NetworkConverter.AttachTemplate(129192)))
				{
					AspectInvoker.SearchConnection(int.Parse(parentVersion[NetworkConverter.AttachTemplate(129192)]), AssistantDesigner.InsertEditor(parentVersion));
				}
				else
				{
					AspectInvoker.SearchConnection(parentVersion[NetworkConverter.AttachTemplate(129441)], AssistantDesigner.InsertEditor(parentVersion));
				}
			}

			internal void LoadPath(Dictionary<string, string> parentVersion)
			{
				// Builds a preset from the request and applies it at once without storing it in a
				// slot.
				AssistantDesigner.InsertEditor(parentVersion).AddMenu();
			}

			internal void ReduceNetwork(Dictionary<string, string> parentVersion)
			{
				LineTree.SortDeployment(parentVersion[NetworkConverter.AttachTemplate(25068)]);
			}

			/// <summary>
			/// The parameters are ignored.
			/// </summary>
			internal void HidePane(Dictionary<string, string> parentVersion)
			{
				DiskSet.instance.SearchConnection();
			}
		}

		private sealed class RegistryToken
		{
			public ActivityProvider parentVersion;

			public RegistryToken()
			{
			}

			/// <summary>
			/// Reports whether the wrapped ActivityProvider is open. FormatContext passes a flag to
			/// its SavePage.
			/// </summary>
			internal bool AttachTemplate()
			{
				return parentVersion.isOpen;
			}

			internal void FormatContext(bool parentVersion)
			{
				this.parentVersion.SavePage(parentVersion);
			}
		}

		private sealed class ControlManager
		{
			public string parentVersion;

			public Func<CyvoTor.ReportItem, bool> propStoreLength;

			public ControlManager()
			{
			}

			/// <summary>
			/// Filter predicate: keeps report items whose group matches the captured string.
			/// </summary>
			internal bool FormatContext(CyvoTor.ReportItem parentVersion)
			{
				return ActionConverter.DisableDisk(parentVersion.group, this.parentVersion);
			}
		}

		private sealed class BuilderTable
		{
			public string parentVersion;

			public AssistantDesigner.ControlManager propStoreLength;

			public BuilderTable()
			{
			}

			/// <summary>
			/// Both tests must pass: the group must match the string held by the linked
			/// ControlManager, and the name must match this object's own string.
			/// </summary>
			internal bool FormatContext(CyvoTor.ReportItem parentVersion)
			{
				if (ActionConverter.DisableDisk(parentVersion.group, propStoreLength.parentVersion))
				{
					return ActionConverter.DisableDisk(parentVersion.name, this.parentVersion);
				}
				return false;
			}
		}

		private sealed class PackageResolver
		{
			public string parentVersion;

			public PackageResolver()
			{
			}

			/// <summary>
			/// Formats the process timer named by the captured key, or returns an empty string when
			/// Hal has no such timer.
			/// </summary>
			internal object AttachTemplate()
			{
				if (CyvoTor.Hal.instance.getProcessTimers().ContainsKey(parentVersion))
				{
					return string.Format(NetworkConverter.AttachTemplate(226439),CyvoTor.Hal.instance.getProcessTimers()[parentVersion]);
				}
				return "";
			}
		}

		private sealed class PackageList
		{
			public CyvoTor.Quickstart.QuickStartOptionEnum parentVersion;

			public PackageList()
			{
			}

			/// <summary>
			/// The dictionary is ignored. Only the captured quick-start option is activated.
			/// </summary>
			internal void AttachTemplate(Dictionary<string, string> parentVersion)
			{
				CyvoTor.Quickstart.activate(this.parentVersion);
			}
		}


		/// <summary>
		/// Iterator that yields six XML elements in a fixed order, one for each MoveNext. Its state
		/// lives in system: -2 means not started, 0 to 5 name the next element, 6 means finished,
		/// and -1 is set while a step runs.
		/// </summary>
		private sealed class AssemblyCollection : IEnumerable<XElement>, IEnumerable, IEnumerator<XElement>, IDisposable, IEnumerator
		{
			private int system;

			private XElement file;

			private int initialThreadId;

			[DebuggerHidden]
			public AssemblyCollection(int version)
			{
				system = version;
				// Recording the creating thread lets GetEnumerator reuse this object only on that
				// same thread.
				initialThreadId = Environment.CurrentManagedThreadId;
			}

			[DebuggerHidden]
			void IDisposable.Dispose()
			{
			}

			bool IEnumerator.MoveNext()
			{
				switch (system)
				{
				// Any state outside 0 to 6, including -1 left after the last step, ends the
				// sequence. Calling MoveNext again after the end is therefore harmless.
				default:
					return false;
				case 0:
					system = -1;
					// States 0 to 3 each yield one element from RemoveAssistant. All four share
					// the same third argument.
					file = AssistantDesigner.RemoveAssistant(NetworkConverter.AttachTemplate(127722), NetworkConverter.AttachTemplate(21919), NetworkConverter.AttachTemplate(20463));
					system = 1;
					return true;
				case 1:
					system = -1;
					file = AssistantDesigner.RemoveAssistant(NetworkConverter.AttachTemplate(226696), NetworkConverter.AttachTemplate(226707), NetworkConverter.AttachTemplate(20463));
					system = 2;
					return true;
				case 2:
					system = -1;
					file = AssistantDesigner.RemoveAssistant(NetworkConverter.AttachTemplate(124315), NetworkConverter.AttachTemplate(21542), NetworkConverter.AttachTemplate(20463));
					system = 3;
					return true;
				case 3:
					system = -1;
					file = AssistantDesigner.RemoveAssistant(NetworkConverter.AttachTemplate(226718), NetworkConverter.AttachTemplate(226731), NetworkConverter.AttachTemplate(20463));
					system = 4;
					return true;
				case 4:
					system = -1;
					// State 4 builds a root element with three children. The first is an
					// attribute, the second an element with an attribute and text, and the third
					// an element holding an attribute and the element returned by
					// filterID.subscribe.
					AssistantDesigner.AssemblyCollection @this = this;
					XName @object = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
					object[] which = ClientLayout.DisableDisk(3);
					object[] array = which;
					int num = 0;
					XName next = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789));
					string uninstall = NetworkConverter.AttachTemplate(121161);
					array[num] = new XAttribute(next, uninstall);
					which[1] = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(120614)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(125347)), NetworkConverter.AttachTemplate(226744));
					object[] array2 = which;
					int num2 = 2;
					XName path = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
					object[] args = ClientLayout.DisableDisk(2);
					args[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(21296));
					object[] array3 = args;
					int num3 = 1;
					CyvoTor.IS2DataItem<string[]> setting = AssistantDesigner.filterID;
					string version = NetworkConverter.AttachTemplate(119130);
					CyvoTor.IS2DataItem<string[]> file2 = setting;
					XName name = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119139));
					object[] content = ClientLayout.DisableDisk(2);
					content[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(226757));
					content[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), NetworkConverter.AttachTemplate(118983));
					array3[num3] = file2.subscribe(version, new XElement(name, content));
					array2[num2] = new XElement(path, args);
					@this.file = new XElement(@object, which);
					system = 5;
					return true;
				case 5:
					system = -1;
					AssistantDesigner.AssemblyCollection @this2 = this;
					XName @params = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(120614));
					object[] which2 = ClientLayout.DisableDisk(2);
					// State 5 yields one element with a single attribute and text content.
					which2[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(125347));
					which2[1] = NetworkConverter.AttachTemplate(226856);
					@this2.file = new XElement(@params, which2);
					system = 6;
					return true;
				case 6:
					system = -1;
					return false;
				}
			}

			XElement IEnumerator<XElement>.Current
			{
				[DebuggerHidden]
				get
				{
					return file;
				}
			}

			[DebuggerHidden]
			void IEnumerator.Reset()
			{
				// Rewinding is not supported. A new pass must come from GetEnumerator.
				throw new NotSupportedException();
			}

			object IEnumerator.Current
			{
				[DebuggerHidden]
				get
				{
					return file;
				}
			}

			[DebuggerHidden]
			IEnumerator<XElement> IEnumerable<XElement>.GetEnumerator()
			{
				AssistantDesigner.AssemblyCollection result;
				// This object is handed out only if it has not started yet and the caller is on
				// the creating thread. Any other case gets a fresh iterator starting at state 0,
				// so two loops never share a position.
				if (system == -2 && initialThreadId == Environment.CurrentManagedThreadId)
				{
					system = 0;
					result = this;
				}
				else
				{
					result = new AssistantDesigner.AssemblyCollection(0);
				}
				return result;
			}

			[DebuggerHidden]
			IEnumerator IEnumerable.GetEnumerator()
			{
				return ((IEnumerable<XElement>)this).GetEnumerator();
			}
		}


		private sealed class DialogSettings
		{
			public string parentVersion;

			public Func<CyvoTor.Failure, bool> propStoreLength;

			public DialogSettings()
			{
			}

			/// <summary>
			/// Filter predicate: keeps failures whose groupName matches the captured string.
			/// </summary>
			internal bool FormatContext(CyvoTor.Failure parentVersion)
			{
				return ActionConverter.DisableDisk(parentVersion.groupName, this.parentVersion);
			}
		}

		private sealed class ProcessStack
		{
			public int parentVersion;

			public ProcessStack()
			{
			}

			internal string AttachTemplate()
			{
				// The result of getNonPersistant is used without a null check here, unlike in
				// FormatContext, so the slot must exist when a label is requested.
				string shortName =CyvoTor.Position.getNonPersistant(parentVersion).shortName;
				if (shortName == null)
				{
					// A slot without a short name gets a default label formatted with its slot
					// number.
					shortName = DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(121839), parentVersion);
				}
				return shortName;
			}

			internal void FormatContext()
			{
				// Activating an empty slot does nothing.
				if (CyvoTor.Position.getNonPersistant(parentVersion) != null)
				{
					CyvoTor.Position.getNonPersistant(parentVersion).activate();
				}
			}
		}

		private sealed class TemplateList
		{
			public int parentVersion;

			public TemplateList()
			{
			}

			internal bool AttachTemplate()
			{
				// Reports whether the position stored in the captured slot is persistent.
				// FormatContext writes the current position into that slot.
				return CyvoTor.Position.getNonPersistant(parentVersion).persistant;
			}

			internal void FormatContext()
			{
				CyvoTor.Position.current.toSlot(parentVersion);
			}
		}

		private sealed class ContextStream
		{
			public int parentVersion;

			public ContextStream()
			{
			}

			internal string AttachTemplate()
			{
				// Preset slots use the same default label as positions when FindSelection returns
				// null. That happens for an empty slot or a Fetched preset.
				string name =AspectInvoker.FindSelection(parentVersion);
				if (name == null)
				{
					name = DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(121839), parentVersion);
				}
				return name;
			}

			internal void FormatContext()
			{
				// An empty preset slot leaves the weather unchanged.
				if (AspectInvoker.BatchBuildStub(parentVersion) != null)
				{
					AspectInvoker.BatchBuildStub(parentVersion).AddMenu();
				}
			}
		}

		private sealed class PageScope
		{
			public int parentVersion;

			public PageScope()
			{
			}

			internal JObject AttachTemplate(Dictionary<string, string> parentVersion)
			{
				// Two keys are always written. The rest appear only when the slot holds a preset:
				// its type name, then either the theme name or an array of observations.
				AspectInvoker preset = AspectInvoker.BatchBuildStub(this.parentVersion);
				JObject json = new JObject();
				json[NetworkConverter.AttachTemplate(18313)] = ContextQueue.DisableDisk(NetworkConverter.AttachTemplate(118217));
				json[NetworkConverter.AttachTemplate(129192)] = ComponentScope.DisableDisk(this.parentVersion);
				if (preset != null)
				{
					json[NetworkConverter.AttachTemplate(118226)] = ContextQueue.DisableDisk(preset.propStoreLength.ToString());
					if (preset.propStoreLength == AspectInvoker.WeatherPresetTypeEnum.Theme)
					{
						json[NetworkConverter.AttachTemplate(25068)] = ContextQueue.DisableDisk(preset.dataAvailable.propStoreLength);
					}
					else
					{
						// Observations are reordered by a string key for the response. The
						// preset's own distance order is left unchanged. Both delegates are
						// created on first use and then kept in static fields.
						IOrderedEnumerable<Observation> ordered = System.Linq.Enumerable.OrderBy<Observation, string>(preset.keywordsMap, AssistantDesigner.ch.lockMap ?? (AssistantDesigner.ch.lockMap = new Func<Observation, string>(AssistantDesigner.ch.parentVersion.NavigateContext)));
						Func<Observation, JObject> selector = AssistantDesigner.ch.containerCache ?? (AssistantDesigner.ch.containerCache = new Func<Observation, JObject>(AssistantDesigner.ch.parentVersion.AddResource));
						JArray data = new JArray(System.Linq.Enumerable.Select<Observation, JObject>(ordered, selector));
						json[NetworkConverter.AttachTemplate(25068)] = data;
					}
				}
				return json;
			}
		}
		
		private sealed class XmlFileToken
		{
			public int parentVersion;

			public XmlFileToken()
			{
			}

			internal bool AttachTemplate()
			{
				// True when the current ActivatorStream selection equals the captured number.
				// FormatContext selects that number.
				return ActivatorStream.SearchBuilder() == parentVersion;
			}

			internal void FormatContext()
			{
				ActivatorStream.EditClient(parentVersion);
			}
		}

		private sealed class TemplateTable
		{
			public PathTree.TimePeriodEnum parentVersion;

			public TemplateTable()
			{
			}

			internal void AttachTemplate(Dictionary<string, string> parentVersion)
			{
				// The dictionary is ignored. The captured time period is passed to ListBuilder.
				PathTree.EditClient.ListBuilder(this.parentVersion);
			}
		}		
	
		private sealed class PackageInvoker
		{
			public RadioIDEnum parentVersion;

			public PackageInvoker()
			{
			}

			internal bool AttachTemplate()
			{
				// Reports whether a SELCAL call is pending on the captured radio.
				return PathTree.EditClient.communication.selcal.dataAvailable[parentVersion].called;
			}

			internal void FormatContext()
			{
				// A pending call is acknowledged by clearing its flag, and the method returns
				// without touching the radio. Only when no call is pending does the radio's
				// GenerateEditor run.
				if (PathTree.EditClient.communication.selcal.dataAvailable[parentVersion].called)
				{
					PathTree.EditClient.communication.selcal.dataAvailable[parentVersion].called = false;
					return;
				}
				PathTree.EditClient.currentId[parentVersion].GenerateEditor();
			}
		}
	}
}

/*
 * Builds the pages of the assistant configuration screen as trees of component objects and XML
 * elements. OrderServer assembles a tabbed page in a fixed order: the SearchEditor tab first, an
 * aircraft configuration tab only when ConfigStream.keywordsCount is enabled, and the TestPane tab
 * last. Button handlers are delegates read from static fields and created on first use, so every
 * later build reuses the same instances. Every XML name goes through PaneSettings.DisableDisk, and
 * several elements are wrapped in subscriptions made by IS2RPC objects.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CyvoTor;

#endregion

namespace ZenreVio
{
	public sealed partial class AssistantDesigner : WebItems
	{
		/// <summary>
		/// Returns the "Add Aircraft" tab with three boxes in this order: Add New, Cockpit Search
		/// Options and Buttons.
		/// </summary>
		private static IS2NamedComponent SearchEditor()
		{
			List<IComponent> sections = new List<IComponent>();
			List<IComponent> driverItems = new List<IComponent>();
			List<IComponent> addItems = new List<IComponent>();
			List<IComponent> buttonItems = new List<IComponent>();
			// Each active driver gets its own PackageResolver, so each button's AttachTemplate
			// callback is bound to that driver's name. An empty driver list leaves the Cockpit
			// Search Options box empty.
			string[] drivers = Hal.instance.getActiveDrivers().ToArray();
			for (int i = 0; i < drivers.Length; i++)
			{
				PackageResolver resolver = new PackageResolver();
				resolver.parentVersion = drivers[i];
				driverItems.Add(new IS2ReportItem(resolver.parentVersion, isActive: true, "buttonTitle", 150, resolver.AttachTemplate));
			}

			// If the field is null, the handler is created from the method group and stored in
			// that field, so later calls to SearchEditor reuse the same delegate.
			addItems.Add(new IS2ReportItem("Add Aircraft", isActive: true, "buttonTitle", 150, AssistantDesigner.ch.categoryCollection ?? (AssistantDesigner.ch.categoryCollection = AssistantDesigner.ch.parentVersion.RemoveLine)));
			addItems.Add(new IS2ReportItem("Add Interface Module", isActive: true, "buttonTitle", 150, AssistantDesigner.ch.nextLock ?? (AssistantDesigner.ch.nextLock = AssistantDesigner.ch.parentVersion.ToggleDevice)));
			addItems.Add(new IS2ReportItem("Add Instrument", isActive: true, "buttonTitle", 150, AssistantDesigner.ch.windowInitialized ?? (AssistantDesigner.ch.windowInitialized = AssistantDesigner.ch.parentVersion.SplitPane)));
			IS2ReportItem.getItemDelegate searchReferenceHandler = AssistantDesigner.ch.syncObjectID ?? (AssistantDesigner.ch.syncObjectID = AssistantDesigner.ch.parentVersion.PublishFunction);
			// Only two of the six Add New items get span attributes (colSpan 20, rowspan 40): this
			// one and Add Web Server Page.
			XAttribute[] searchReferenceSpan = new XAttribute[2]
			{
				new XAttribute(PaneSettings.DisableDisk("colSpan"), 20),
				new XAttribute(PaneSettings.DisableDisk("rowspan"), 40)
			};
			addItems.Add(new IS2ReportItem("Add Cockpit Search Reference", isActive: true, "buttonTitle", 150, searchReferenceHandler, searchReferenceSpan));
			addItems.Add(new IS2ReportItem("Add NCD Variable", isActive: true, "buttonTitle", 150, AssistantDesigner.ch.filterSet ?? (AssistantDesigner.ch.filterSet = AssistantDesigner.ch.parentVersion.EnableVector)));
			addItems.Add(new IS2ReportItem("Add Setting", isActive: true, "buttonTitle", 150, AssistantDesigner.ch.uriInitialized ?? (AssistantDesigner.ch.uriInitialized = AssistantDesigner.ch.parentVersion.CopyRegistry)));
			IS2ReportItem.getItemDelegate webPageHandler = AssistantDesigner.ch.idPosition ?? (AssistantDesigner.ch.idPosition = AssistantDesigner.ch.parentVersion.InsertToolbar);
			XAttribute[] webPageSpan = new XAttribute[2]
			{
				new XAttribute(PaneSettings.DisableDisk("colSpan"), 20),
				new XAttribute(PaneSettings.DisableDisk("rowspan"), 40)
			};
			addItems.Add(new IS2ReportItem("Add Web Server Page", isActive: true, "buttonTitle", 150, webPageHandler, webPageSpan));
			// The Save and Save and Serve buttons each depend on a separate null check, so the
			// Buttons box can hold zero, one or two items.
			if (DiskSet.instance.pc != null)
			{
				buttonItems.Add(new IS2ReportItem("Save", isActive: true, "Checkbox_Unchecked.svg", 150, AssistantDesigner.ch.generatorInstance ?? (AssistantDesigner.ch.generatorInstance = AssistantDesigner.ch.parentVersion.ExitForm)));
			}

			if (DiskSet.instance.pc2 != null)
			{
				buttonItems.Add(new IS2ReportItem("Save and Serve", isActive: true, "Checkbox_Unchecked.svg", 150, AssistantDesigner.ch.colorMap ?? (AssistantDesigner.ch.colorMap = AssistantDesigner.ch.parentVersion.FormatTextFile)));
			}

			sections.Add(new IS2Component(new IComponent[1]
			{
				new IS2Box("Add New", new IComponent[1]
				{
					new IS2ColumnList(9, 2, 4, addItems)
				})
			}));
			sections.Add(new IS2Component(new IComponent[1]
			{
				new IS2Box("Cockpit Search Options", new IComponent[1]
				{
					new IS2ColumnList(9, 2, driverItems)
				})
			}));
			sections.Add(new IS2Component(new IComponent[1]
			{
				new IS2Box("Buttons", buttonItems)
			}));
			// Wraps the three sections in an outer column list under the tab name "Add Aircraft".
			return new IS2NamedComponent("Add Aircraft", new IS2ColumnList(10, 1, 10, sections));
		}

		/// <summary>
		/// Returns the "AnnotatePanel" tab: a box holding the GET_PANEL_TYPE subscription, followed
		/// by an "Automatic Setup" box with one entry for each quick-start option.
		/// </summary>
		private static IS2NamedComponent TestPane()
		{
			IS2RPC panelTypeRpc = messageMap;
			XName subscribeName = PaneSettings.DisableDisk("subscribe");
			object[] panelTypeContent = new object[3]
			{
				new XAttribute(PaneSettings.DisableDisk("name"), "GET_PANEL_TYPE"),
				new XAttribute(PaneSettings.DisableDisk("version"), "3"),
				""
			};
			// The subscription is made through the shared messageMap RPC, and the resulting
			// element is passed through EnableStream with the "Black" argument before it is boxed.
			XElement content = EnableStream(panelTypeRpc.subscribe(new XElement(subscribeName, panelTypeContent)), "Black");
			IComponent panelBox = new IS2Box("", new IComponent[1]
			{
				new IS2Component(new XElement[1]
				{
					content
				})
			});
			List<IComponent> optionItems = new List<IComponent>();
			// Enum.GetValues returns the values in ascending order of their underlying numbers, so
			// the setup entries appear in that order.
			foreach (CyvoTor.Quickstart.QuickStartOptionEnum quickStartOptionEnum in Enum.GetValues(typeof(CyvoTor.Quickstart.QuickStartOptionEnum)))
			{
				// A new PackageList for each value keeps each RPC callback bound to its own
				// option. Reusing one instance would leave every entry pointing at the last
				// option.
				PackageList package = new PackageList();
				package.parentVersion = quickStartOptionEnum;
				// The option's name becomes the text of the ANNOTATE_START subscription element,
				// which serves as the entry's visible label.
				string name = CyvoTor.Quickstart.getName(package.parentVersion);
				IS2RPC optionRpc = new IS2RPC(package.AttachTemplate);
				XName optionSubscribeName = PaneSettings.DisableDisk("subscribe");
				object[] optionContent = new object[3]
				{
					new XAttribute(PaneSettings.DisableDisk("name"), "ANNOTATE_START"),
					new XAttribute(PaneSettings.DisableDisk("version"), "3"),
					name
				};
				XElement optionElement = optionRpc.subscribe(new XElement(optionSubscribeName, optionContent));
				optionItems.Add(new IS2Component(new XElement[1]
				{
					optionElement
				}));
			}

			IComponent setupBox = new IS2Box("Automatic Setup", optionItems);
			return new IS2NamedComponent("AnnotatePanel", new IS2ColumnList(8, 1, 10, new IComponent[2]
			{
				panelBox,
				setupBox
			}));
		}

		/// <summary>
		/// Builds the whole configuration page. The tab order is SearchEditor, then the optional
		/// Aircraft Configuration tab, then TestPane.
		/// </summary>
		private static IIS2Page OrderServer()
		{
			List<IS2NamedComponent> tabs = new List<IS2NamedComponent>();
			tabs.Add(SearchEditor());
			if (ConfigStream.keywordsCount.isEnabled)
			{
				ConfigStream configStream = ConfigStream.keywordsCount;
				List<IComponent> configurationItems = new List<IComponent>();
				// The import form combines this content element with a nested response element
				// built in three steps below.
				XElement content = DisposeResource(parentNames, "Import file");
				IS2RPC importRpc = childCancel;
				XName subscribeName = PaneSettings.DisableDisk("subscribe");
				object[] subscribeContent = new object[2]
				{
					new XAttribute(PaneSettings.DisableDisk("name"), "ANNOTATE_START"),
					"WP_HELPER"
				};
				XElement importElement = importRpc.subscribe(new XElement(subscribeName, subscribeContent));
				// The subscription ends up nested two levels deep. The outer response is named
				// CLOSE_FLLHELPER and holds an OPEN_FLLHELPER call labelled "Open", then an inner
				// response that holds the subscription.
				importElement = new XElement(PaneSettings.DisableDisk("response"), importElement);
				object[] responseContent = new object[3]
				{
					new XAttribute(PaneSettings.DisableDisk("name"), "CLOSE_FLLHELPER"),
					new XElement(PaneSettings.DisableDisk("call"), new XAttribute(PaneSettings.DisableDisk("name"), "OPEN_FLLHELPER"), new XText("Open")),
					importElement
				};
				importElement = new XElement(PaneSettings.DisableDisk("response"), responseContent);
				configurationItems.Add(new IS2Form(new IS2Box("Aircraft Import", "Import a full FLL file by choosing a csv file and defining the version", new IComponent[2]
				{
					new IS2Component(new XElement[1]
					{
						content
					}),
					new IS2Component(new XElement[1]
					{
						importElement
					})
				})));
				// ToArray runs each query once. This matters because installed.Length is used
				// again below to size the column list.
				IS2ReportItem[] installed = configStream.PrintRegistry().ToArray();
				IS2ReportItem[] available = configStream.SelectReference().ToArray();
				IS2ReportItem[] others = configStream.LoadResource().ToArray();
				List<IComponent> aircraftItems = new List<IComponent>();
				// Each of the three groups is preceded by its own h2 heading, so aircraftItems
				// holds three headings plus all the report items.
				aircraftItems.Add(new IS2Component(new XElement[1]
				{
					new XElement(PaneSettings.DisableDisk("h2"), new XText("Aircraft families installed"))
				}));
				foreach (IS2ReportItem item in installed)
				{
					aircraftItems.Add(item);
				}

				aircraftItems.Add(new IS2Component(new XElement[1]
				{
					new XElement(PaneSettings.DisableDisk("h2"), new XText("Aircraft families available (import incomplete)"))
				}));
				foreach (IS2ReportItem item in available)
				{
					aircraftItems.Add(item);
				}

				aircraftItems.Add(new IS2Component(new XElement[1]
				{
					new XElement(PaneSettings.DisableDisk("h2"), new XText("Other aircraft"))
				}));
				foreach (IS2ReportItem item in others)
				{
					aircraftItems.Add(item);
				}

				// The third argument is installed.Length + 1. For example, 4 installed families
				// give 5, which is the first heading plus its four items.
				configurationItems.Add(new IS2ColumnList(12, 3, installed.Length + 1, aircraftItems));
				tabs.Add(new IS2NamedComponent("Aircraft Configuration", new IS2Component(configurationItems.ToArray())));
			}

			tabs.Add(TestPane());
			// The page is created with a null component in its second parameter. Its only content
			// is the single tab component.
			return new BaseIS2Page("Assistant Configuration", (IComponent)null, new IComponent[1]
			{
				new IS2TabComponent(tabs)
			});
		}

		/// <summary>
		/// Builds a response named CLOSE_FLLHELPER that holds a call element and an inner response
		/// with an image. For caption "Export" and target "export", the call text is "Export under
		/// construction" and the image's name attribute is "/Assistant/export".
		/// </summary>
		private static XElement RemoveAssistant(string caption, string cssClass, string target)
		{
			XName responseName = PaneSettings.DisableDisk("response");
			object[] content = new object[3]
			{
				new XAttribute(PaneSettings.DisableDisk("name"), "CLOSE_FLLHELPER"),
				new XElement(PaneSettings.DisableDisk("call"), new XAttribute(PaneSettings.DisableDisk("name"), "w3-container w3-red w3-round-large"), new XText(caption + " under construction")),
				new XElement(PaneSettings.DisableDisk("response"), new XAttribute(PaneSettings.DisableDisk("name"), "w3-container w3-green w3-round-large"), new XElement(PaneSettings.DisableDisk("img"), new XAttribute(PaneSettings.DisableDisk("src"), "Checkbox_Unchecked.svg"), new XAttribute(PaneSettings.DisableDisk("name"), "/Assistant/" + target), new XAttribute(PaneSettings.DisableDisk("class"), cssClass)))
			};
			return new XElement(responseName, content);
		}
	}
}

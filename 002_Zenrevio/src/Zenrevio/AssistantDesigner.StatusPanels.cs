using System;
using System.Collections.Generic;
using System.Xml.Linq;
using CyvoTor;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        /// <summary>
        /// Builds the first status panel: a monitored-address box, a row of two col-md-4 boxes
        /// (tabs and time periods), then a full-width col-12 list box, in that order.
        /// </summary>
        private static IS2NamedComponent DeploySolution()
        {
            var num1 = new XElement("containerMarshaller");
            var num2 = new XElement("containerMarshaller");
            List<IComponent> components1 = new List<IComponent>();
            List<IComponent> components2 = new List<IComponent>();
            List<IComponent> components3 = new List<IComponent>();
            // Index runs 1 to 5 so the label reads "URL 1" to "URL 5"; arrays are read at index -
            // 1, so uri and logDisposed each need at least five entries or this throws.
            for (int index = 1; index <= 5; ++index)
            {
                num1.Add(uri[index - 1].subscribe("text", new XElement("li", new object[3]
                {
          new XAttribute("class", "text-overflow"),
          new XAttribute("style", "max-height:3em;min-height:3em;"),
          new XText(string.Format("URL {0}: ", index))
                })));
                // Each status line starts as "Running..." and is bound with "html-show", so the
                // bound value replaces it as markup, not plain text.
                num2.Add(logDisposed[index - 1].subscribe("html-show", new XElement("li", new object[2]
                {
          new XAttribute("class", "text-overflow"),
          new XText("Running...")
                })));
            }
            // Labels and status lines sit in two sibling columns, so entry n of one lines up with
            // entry n of the other only while both loops add the same count.
            components1.Add(new IS2Component(new XElement[2] {
        new XElement("containerMarshaller", (object) num1),
        new XElement("containerMarshaller", (object) num2)
      }));
            components3.Add(new IS2Component(new XElement[1] {
        addressCollection.subscribe("map-single", new XElement("containerMarshaller", new object[4]
            {
        new XAttribute("class", "list-style-type: circle;"),
        new XElement("containerMarshaller", new XAttribute("class", "fas fa-caret-right")),
        new XElement("containerMarshaller", new XAttribute("class", "fas fa-caret-right")),
        new XElement("containerMarshaller", new XAttribute("class", "fas fa-caret-right"))
            }))
      }));
            List<IComponent> components4 = new List<IComponent>();
            // containerHandle is read at 0 to 3, so it needs at least four entries.
            components4.Add(new IS2Component(new XElement[1] { containerHandle[0].subscribe("tabs", SplitPane("rootAllowsHandles", Array.Empty<XObject>())) }));
            components4.Add(new IS2Component(new XElement[1] { containerHandle[1].subscribe("tabs", SplitPane("rootReason", Array.Empty<XObject>())) }));
            components4.Add(new IS2Component(new XElement[1] { containerHandle[2].subscribe("tabs", SplitPane("soakInfobarsTeardown", Array.Empty<XObject>())) }));
            components4.Add(new IS2Component(new XElement[1] { containerHandle[3].subscribe("tabs", SplitPane("soakInfobarsDescendants", Array.Empty<XObject>())) }));
            List<IComponent> components5 = new List<IComponent>();
            // One control per key of colorLength, in the dictionary's enumeration order; an empty
            // dictionary leaves that box with no components.
            using (Dictionary<PathTree.TimePeriodEnum, IS2RPC>.KeyCollection.Enumerator enumerator = colorLength.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PathTree.TimePeriodEnum current = enumerator.Current;
                    // The key's enum name is used as the pane label, so renaming an enum member
                    // changes the visible text.
                    components5.Add(new IS2Component(new XElement[1] { colorLength[current].subscribe(SplitPane(current.ToString(), Array.Empty<XObject>())) }));
                }
            }
            List<IComponent> components6 = new List<IComponent>();
            components6.Add((IComponent)new IS2Box("userInfoBase64", "col-md-4", (IEnumerable<IComponent>)components4));
            components6.Add((IComponent)new IS2Box("fd0f31de457146398ed8e0fcd592c1e1", "col-md-4", (IEnumerable<IComponent>)components5));
            components2.Add((IComponent)new IS2Box("iter_offset_length_fail", (IEnumerable<IComponent>)components1));
            components2.Add((IComponent)new IS2Row((IEnumerable<IComponent>)components6));
            components2.Add((IComponent)new IS2Box("userInfoBase64sig", "col-12", (IEnumerable<IComponent>)components3));
            // The three boxes are passed in the order they were added to components2, which sets
            // their order on the page.
            return new IS2NamedComponent("3006ff3e4deb48e5b5d10cbf78e82f03", (IComponent)new IS2ColumnList(10, 1, 10, (IEnumerable<IComponent>)components2));
        }

        /// <summary>
        /// Builds the second panel: icons first, then the two availability headers, then the report
        /// list.
        /// </summary>
        private static IS2NamedComponent TestBookmark()
        {
            // Both headers are bound under the same "Available" key, each through its own source,
            // and share the half-width right-aligned layout.
            IComponent component = new IS2Component(new XElement[1]
            {
        new XElement("bold", new object[2]
        {
          generatorAvailable.subscribe("Available", new XElement("th", new object[2]
          {
            new XAttribute("align", "right"),
            new XAttribute("class", "col-6")
          })),
          namesAvailable.subscribe("Available", new XElement("th", new object[2]
          {
            new XAttribute("align", "right"),
            new XAttribute("class", "col-6")
          }))
        })
            });
            IComponent iconComponent = new IS2Component(new XElement[1]
            {
        new XElement("containerMarshaller", new object[2]
        {
          new XElement("XMLParserOnly", new object[3]
          {
            new XAttribute("Lj", "write.svg"),
            new XAttribute("mk", "height:1.0em;"),
            new XAttribute(NetworkConverter.AttachTemplate(121108), NetworkConverter.AttachTemplate(122141))
          }),
          new XElement("XMLParserOnly", new object[3]
          {
            new XAttribute("Lj", "right.svg"),
            new XAttribute("mk", "height:1.0em;"),
            new XAttribute(NetworkConverter.AttachTemplate(121142), NetworkConverter.AttachTemplate(18028))
          })
        })
            });
            List<IComponent> components = new List<IComponent>();
            // Each report item gets a callback that supplies its content; the true flag is passed
            // the same way to both.
            components.Add((IComponent)new IS2ReportItem("Copy.vm", true, new IS2ReportItem.getItemDelegate(ch.parentVersion.GenerateFile)));
            components.Add((IComponent)new IS2ReportItem("MonitorVisualizationUX", true, new IS2ReportItem.getItemDelegate(ch.parentVersion.HideAssistant)));
            // Report box is wrapped alone in a column list with the arguments 7, 1, 10, where the
            // first panel uses 10, 1, 10.
            var num7 = new IS2ColumnList(7, 1, 10, (IEnumerable<IComponent>)new IComponent[1]
            {
        (IComponent)new IS2Box((IEnumerable<IComponent>)components)
            });
            return new IS2NamedComponent("0c50ac8f4ceb48deba4dc492ff2cc998", (IComponent)new IS2Component(new IComponent[3]
            {
        iconComponent,
        component,
        (IComponent)num7
            }));
        }
    }
}

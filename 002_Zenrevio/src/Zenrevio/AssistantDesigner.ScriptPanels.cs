/*
 * Builds the XML layouts for several named script panels: each static method assembles an XElement
 * tree of nested "Form" and "Label" elements and wraps it in an IS2NamedComponent that carries the
 * panel title. Most element names, attribute names and text come from
 * NetworkConverter.AttachTemplate calls with numeric arguments, so what ends up in the XML depends
 * on those lookups. The same few Name values are reused across sections and methods, so sections
 * built here share one shape. ExitClient is the only method that composes other methods' results.
 * The methods keep no shared state, and each call builds a new tree.
 */
using CyvoTor;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
        {
            /// <summary>
            /// Returns the "Open Directory" panel: one outer form holding three sections in a fixed
            /// order. Each section is a label followed by an inner form of text-only items.
            /// </summary>
            static IS2NamedComponent OpenDirectory()
            {
                // First section, and the only one with literal label text. Its inner form holds
                // three items that share one element name and one Name value, so only their text
                // content tells them apart. XElement keeps its children in argument order, and
                // that order is the order they appear in the output.
                XElement firstSection = new XElement("Form",
                    new XAttribute("Name", NetworkConverter.AttachTemplate(121161)),
                    new XElement("Label",
                        new XAttribute("Name", NetworkConverter.AttachTemplate(125347)),
                        new XText("Your DreamSim scripts are stored in this folder:")
                    ),
                    new XElement("Form",
                        new XAttribute("Name", NetworkConverter.AttachTemplate(119260)),
                        new XAttribute(NetworkConverter.AttachTemplate(125457), NetworkConverter.AttachTemplate(125480)),
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(125507)),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125534)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125543)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125552)
                        )
                    )
                );

                // Second section, with the same shape as the first but with label text taken from
                // AttachTemplate and seven items. The item built from 38663 also appears in the
                // third section, and the items built from 125655 and 125662 reappear in
                // AllocateImage.
                XElement secondSection = new XElement("Form",
                    new XAttribute("Name", NetworkConverter.AttachTemplate(121161)),
                    new XElement("Label",
                        new XAttribute("Name", NetworkConverter.AttachTemplate(125347)),
                        new XText(NetworkConverter.AttachTemplate(125563))
                    ),
                    new XElement("Form",
                        new XAttribute("Name", NetworkConverter.AttachTemplate(119260)),
                        new XAttribute(NetworkConverter.AttachTemplate(125457), NetworkConverter.AttachTemplate(125480)),
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(125602)),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125619)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125630)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125639)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(38663)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125648)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125655)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125662)
                        )
                    )
                );

                // The third section differs from the first two. Its inner form uses the Name from
                // 21296 instead of 119260, and its two extra attributes are given in the reverse
                // order. XElement keeps attributes in the order given, so the serialized text
                // differs even where the values match. The inner form starts with a 121094 element
                // carrying four attributes, followed by five text items.
                XElement thirdSection = new XElement("Form",
                    new XAttribute("Name", NetworkConverter.AttachTemplate(121161)),
                    new XElement("Label",
                        new XAttribute("Name", NetworkConverter.AttachTemplate(125347)),
                        new XText(NetworkConverter.AttachTemplate(119936))
                    ),
                    new XElement("Form",
                        new XAttribute("Name", NetworkConverter.AttachTemplate(21296)),
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(125671)),
                        new XAttribute(NetworkConverter.AttachTemplate(125457), NetworkConverter.AttachTemplate(125480)),
                        new XElement(NetworkConverter.AttachTemplate(121094),
                            new XAttribute(NetworkConverter.AttachTemplate(121101), NetworkConverter.AttachTemplate(125696)),
                            new XAttribute(NetworkConverter.AttachTemplate(121142), NetworkConverter.AttachTemplate(18028)),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(118477)),
                            new XAttribute(NetworkConverter.AttachTemplate(119556), NetworkConverter.AttachTemplate(125751))
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125758)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125765)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(38663)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125772)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125777)
                        )
                    )
                );

                // Root of the panel, which adds one attribute of its own. Every method in this
                // file uses the Name from 125782 for its outermost form, and InsertDisk's form has
                // nothing else.
                XElement form = new XElement("Form",
                    new XAttribute("Name", NetworkConverter.AttachTemplate(125782)),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(125789)),
                    firstSection,
                    secondSection,
                    thirdSection
                );

                // The whole tree goes in as a one-element array. The title is a literal string,
                // unlike InsertDisk's.
                return new IS2NamedComponent(
                    "Open Directory",
                    new IS2Form(
                        new IS2Component(new XElement[] { form })
                    )
                );
            }

            /// <summary>
            /// Returns the "Create File" panel: two label sections inside one form, plus a second
            /// top-level form passed next to it in the same IS2Component.
            /// </summary>
            static IS2NamedComponent AllocateImage()
            {
                // Same section shape as in OpenDirectory but with four items. Its first and third
                // items reuse the texts of the sixth and seventh items of OpenDirectory's second
                // section.
                XElement firstSection = new XElement("Form",
                    new XAttribute("Name", NetworkConverter.AttachTemplate(121161)),
                    new XElement("Label",
                        new XAttribute("Name", NetworkConverter.AttachTemplate(125347)),
                        new XText("Select location for new DreamSim Script:")
                    ),
                    new XElement("Form",
                        new XAttribute("Name", NetworkConverter.AttachTemplate(119260)),
                        new XAttribute(NetworkConverter.AttachTemplate(125457), NetworkConverter.AttachTemplate(125480)),
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(125868)),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125655)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125903)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125662)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125910)
                        )
                    )
                );

                // A shorter section with two items. Its label text comes from AttachTemplate, and
                // the inner form's attribute 17463 value differs from the first section's.
                XElement secondSection = new XElement("Form",
                    new XAttribute("Name", NetworkConverter.AttachTemplate(121161)),
                    new XElement("Label",
                        new XAttribute("Name", NetworkConverter.AttachTemplate(125347)),
                        new XText(NetworkConverter.AttachTemplate(125919))
                    ),
                    new XElement("Form",
                        new XAttribute("Name", NetworkConverter.AttachTemplate(119260)),
                        new XAttribute(NetworkConverter.AttachTemplate(125457), NetworkConverter.AttachTemplate(125480)),
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(125938)),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125985)
                        ),
                        new XElement(NetworkConverter.AttachTemplate(119036),
                            new XAttribute("Name", NetworkConverter.AttachTemplate(119049)),
                            NetworkConverter.AttachTemplate(125996)
                        )
                    )
                );

                // Outer form holding both sections, with firstSection placed before secondSection.
                XElement form = new XElement("Form",
                    new XAttribute("Name", NetworkConverter.AttachTemplate(125782)),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(126005)),
                    firstSection,
                    secondSection
                );

                // An empty form that has the same Name as form but its own value for the 17463
                // attribute. It has no children here, so any content it shows is not built in this
                // method.
                XElement side = new XElement("Form",
                    new XAttribute("Name", NetworkConverter.AttachTemplate(125782)),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(126034))
                );

                // The array order puts form first and side second. Swapping them changes the order
                // of the two top-level elements handed to IS2Component.
                return new IS2NamedComponent(
                    "Create File",
                    new IS2Form(
                        new IS2Component(new XElement[] { form, side })
                    )
                );
            }

            /// <summary>
            /// Returns the "Check Disk" panel. Unlike the two methods above it has no label
            /// sections, and its tree is wrapped in an IS2Box inside an IS2ColumnList rather than
            /// placed directly in the IS2Form.
            /// </summary>
            static IS2NamedComponent CheckDisk()
            {
                // The outer form holds one unnamed inner form keyed by attribute 121108, which
                // contains two 121094 elements. The first of these has three attributes, including
                // its own 121108 value. The second has only two and no 121108 attribute.
                XElement form = new XElement("Form",
                    new XAttribute("Name", NetworkConverter.AttachTemplate(125782)),
                    new XElement("Form",
                        new XAttribute(NetworkConverter.AttachTemplate(121108), NetworkConverter.AttachTemplate(122988)),
                        new XElement(NetworkConverter.AttachTemplate(121094),
                            new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(126079)),
                            new XAttribute(NetworkConverter.AttachTemplate(121101), NetworkConverter.AttachTemplate(122112)),
                            new XAttribute(NetworkConverter.AttachTemplate(121108), NetworkConverter.AttachTemplate(126092))
                        ),
                        new XElement(NetworkConverter.AttachTemplate(121094),
                            new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(126169)),
                            new XAttribute(NetworkConverter.AttachTemplate(121101), NetworkConverter.AttachTemplate(126192))
                        )
                    )
                );

                // The list holds exactly one entry, the boxed form added on the next step.
                var components = new List<IComponent>();

                // Three levels of wrapping: the XElement goes into an IS2Component, which goes
                // into a one-element IComponent array inside the IS2Box.
                components.Add(new IS2Box(new IComponent[] { new IS2Component(new XElement[] { form }) }));

                // InsertDisk and ExitClient pass the same three numbers, 10, 1 and 10, to
                // IS2ColumnList, so the three column-list panels in this file are built with
                // identical arguments.
                return new IS2NamedComponent(
                    "Check Disk",
                    new IS2Form(
                        new IS2ColumnList(10, 1, 10, components)
                    )
                );
            }

            /// <summary>
            /// Returns the "Restart?" panel by nesting other panels instead of building XML itself.
            /// Each call invokes InsertDisk and OrderReference again, so the children are newly
            /// built trees rather than shared ones.
            /// </summary>
            static IS2NamedComponent ExitClient()
            {
                // The list is typed as IS2NamedComponent, not IComponent, so each child keeps its
                // own title and form.
                var children = new List<IS2NamedComponent>();

                // The list order sets the column order: InsertDisk's panel comes first and
                // OrderReference's second.
                children.Add(InsertDisk());
                children.Add(OrderReference());

                return new IS2NamedComponent(
                    "Restart?",
                    new IS2Form(
                        new IS2ColumnList(10, 1, 10, children)
                    )
                );
            }

            /// <summary>
            /// Returns a panel whose only content is an empty outer form. It is wrapped the same
            /// way as in CheckDisk.
            /// </summary>
            static IS2NamedComponent InsertDisk()
            {
                // Only the shared Name value from 125782 is set, so this form has no attributes or
                // children beyond it.
                XElement element = new XElement("Form",
                    new XAttribute("Name", NetworkConverter.AttachTemplate(125782))
                );

                var components = new List<IComponent>();

                // Same box-in-list wrapping as in CheckDisk, again with a single entry.
                components.Add(new IS2Box(new IComponent[] { new IS2Component(new XElement[] { element }) }));

                // The only title in this file that comes from AttachTemplate instead of a literal
                // string, so the caption depends on that lookup.
                return new IS2NamedComponent(
                    NetworkConverter.AttachTemplate(126289),
                    new IS2Form(
                        new IS2ColumnList(10, 1, 10, components)
                    )
                );
            }
    }
}

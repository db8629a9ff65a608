/*
 * Builds the XML element trees behind several named UI sections: rule execution, device search,
 * filter, merge and controller. Each builder nests XElement nodes and wraps the result in
 * IS2Component, IS2Box, IS2Form or IS2ColumnList objects, then returns it under a fixed display
 * name. Several elements pass through subscribe (or DisposeResource) on static members such as
 * generatorHeader, queryCount, idLength, outputMap, logID and queryEnabled, and the returned value
 * is what gets embedded. Two helpers produce standalone fragments: a range-validation script with
 * optional flags, and an item list built from an enum's member names.
 */
using BeldaLor;
using CyvoTor;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        /// <summary>
        /// Returns the "Execute rule" section, made of one box that holds one component wrapping a
        /// single childless dropTarget element, placed in a column list built with the arguments
        /// 10, 1, 10.
        /// </summary>
        private static IS2NamedComponent OrderReference()
        {
            XElement value = new XElement("dropTarget", new XAttribute("class", "parsing"));
            List<IComponent> list = new List<IComponent>();
            IComponent[] obj = new IComponent[1];
            obj[0] = new IS2Component(new XElement[]
            {
                value
            });
            list.Add(new IS2Box(obj));
            return new IS2NamedComponent("Execute rule", new IS2Form(new IS2ColumnList(10, 1, 10, list)));
        }

        /// <summary>
        /// Builds the "devices" section with one component per key of generatorHeader, in the
        /// dictionary's enumeration order; an empty dictionary still yields the box and form, with
        /// an empty inner column list.
        /// </summary>
        private static IS2NamedComponent SearchPlugin()
        {
            List<IComponent> list = new List<IComponent>();
            List<IComponent> list2 = new List<IComponent>();
            // Only the keys are enumerated, so each value is looked up again by key; the using
            // block disposes the enumerator when the loop ends.
            using (Dictionary<RadioIDEnum, IS2DataItem<bool>>.KeyCollection.Enumerator enumerator = generatorHeader.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    RadioIDEnum current = enumerator.Current;
                    // The criteria element's text is the enum member's name from ToString, so a
                    // key named Foo yields text Foo; the element passes through that key's
                    // subscribe with "input.any", and only the returned value is stored.
                    XElement[] obj = new XElement[]
                    {
                        generatorHeader[current].subscribe("input.any", new XElement("criteria", new object[]
                        {
                            new XAttribute("debug", "criteria"),
                            new XAttribute("class", "parsing"),
                            new XText(current.ToString())
                        }))
                    };
                    list2.Add(new IS2Component(obj));
                }
            }
            // The per-device components sit in a form inside the titled box, and that box is the
            // only entry of the outer column list.
            list.Add(new IS2Box("Search for devices", new IComponent[]
            {
                new IS2Form(new IS2ColumnList(5, 5, 1, list2))
            }));
            return new IS2NamedComponent("devices", new IS2ColumnList(10, 1, 10, list));
        }

        /// <summary>
        /// Builds the "Filter" section as one script element whose form has three field children in
        /// fixed order: a choice passed through queryCount.subscribe, a container pairing a second
        /// choice with a case labelled through idLength.subscribe, and an item named
        /// array_field.value.
        /// </summary>
        private static IS2NamedComponent ListPartition()
        {
            XElement[] elements = new XElement[1];
            elements[0] = new XElement("script", new object[]
            {
                new XAttribute("class", "parsing"),
                new XElement("form", new object[]
                {
                    new XAttribute("class", "AFSimple_Calculate"),
                    new XElement("field", new object[]
                    {
                        new XAttribute("class", "parsing"),
                        new XElement("field", new object[]
                        {
                            new XAttribute("class", "parsing"),
                            queryCount.subscribe("filter.any", new XElement("choice", new object[]
                            {
                                new XAttribute("name", "filter.any"),
                                new XAttribute("class", "parsing")
                            }))
                        })
                    }),
                    new XElement("field", new object[]
                    {
                        new XAttribute("class", "parsing"),
                        new XElement("container", new object[]
                        {
                            new XAttribute("class", "parsing"),
                            new XElement("choice", new object[]
                            {
                                new XAttribute("name", "filter.any"),
                                new XAttribute("length", "array_index"),
                                new XAttribute("class", "parsing"),
                                new XAttribute("desc", "direction.any")
                            }),
                            idLength.subscribe(new XElement("case", new object[]
                            {
                                new XAttribute("debug", "case"),
                                new XAttribute("class", "parsing"),
                                "Filter By Name Length"
                            }))
                        })
                    }),
                    new XElement("field", new object[]
                    {
                        new XAttribute("class", "parsing"),
                        new XElement("item", new XAttribute("name", "array_field.value"))
                    })
                })
            });
            // The single-element array is wrapped directly, without the extra IS2Component layer
            // that SortView and RegisterLine add.
            IComponent aComponent = new IS2Component(elements);
            return new IS2NamedComponent("Filter", aComponent);
        }

        /// <summary>
        /// Builds the "MergeEngine" section, where a form tagged with the object "Merge To" holds a
        /// "Merge From" label next to a path element passed through outputMap.subscribe under the
        /// same "input.any" key used as its name.
        /// </summary>
        private static IS2NamedComponent SortView()
        {
            XElement[] elements = new XElement[1];
            elements[0] = new XElement("script", new object[]
            {
                new XAttribute("class", "parsing"),
                new XElement("form", new object[]
                {
                    new XAttribute("class", "AFSimple_Calculate"),
                    new XAttribute("object", "Merge To"),
                    new XElement("field", new object[]
                    {
                        new XAttribute("class", "parsing"),
                        new XElement("objects", new object[]
                        {
                            new XAttribute("class", "parsing"),
                            "Merge From"
                        }),
                        new XElement("field", new object[]
                        {
                            new XAttribute("class", "parsing"),
                            outputMap.subscribe("input.any", new XElement("path", new object[]
                            {
                                new XAttribute("name", "input.any"),
                                new XAttribute("class", "parsing")
                            }))
                        })
                    })
                })
            });
            IComponent aComponent = new IS2Component(elements);
            // The XML component is wrapped a second time, in an IS2Component built from an
            // IComponent array.
            return new IS2NamedComponent("MergeEngine", new IS2Component(new IComponent[]
            {
                aComponent
            }));
        }

        /// <summary>
        /// Builds the "Controller" section, where the innermost field lists, in order, a value "0",
        /// the DisposeResource result for queryEnabled with "classroom", an empty value, and a
        /// field holding a "Query Abort" value passed through logID.subscribe.
        /// </summary>
        private static IS2NamedComponent RegisterLine()
        {
            XElement[] elements = new XElement[1];
            elements[0] = new XElement("script", new object[]
            {
                new XAttribute("class", "parsing"),
                new XElement("form", new object[]
                {
                    new XAttribute("class", "AFSimple_Calculate"),
                    new XElement("field", new object[]
                    {
                        new XAttribute("class", "parsing"),
                        new XElement("field", new object[]
                        {
                            new XAttribute("class", "parsing"),
                            new XElement("number", "24"),
                            new XElement("field", new object[]
                            {
                                new XAttribute("class", "parsing"),
                                new XElement("value", new object[]
                                {
                                    new XAttribute("class", "parsing"),
                                    "0"
                                }),
                                DisposeResource(queryEnabled, "classroom"),
                                new XElement("value", new object[]
                                {
                                    new XAttribute("class", "parsing"),
                                    new XText(string.Empty)
                                }),
                                new XElement("field", logID.subscribe(new XElement("value", new object[]
                                {
                                    new XAttribute("class", "parsing"),
                                    new XAttribute("desc", "Query Abort"),
                                    string.Empty
                                })))
                            })
                        })
                    })
                })
            });
            IComponent aComponent = new IS2Component(elements);
            return new IS2NamedComponent("Controller", new IS2Component(new IComponent[]
            {
                aComponent
            }));
        }

        /// <summary>
        /// Returns a script element with class AFRange_Validate and three children in fixed order:
        /// a field carrying value as its destination attribute, the acroform element, and a field
        /// carrying value as its state attribute. For example, value 2.5, length "n", dryRun true
        /// and raiseEvent false give an acroform with length="n" and dryrun="true", plus both
        /// fields with attributes set to 2.5.
        /// </summary>
        private static XElement GeneratePartition(double value, string length, bool dryRun, bool raiseEvent)
        {
            XElement xElement = new XElement("acroform", new object[]
            {
                new XAttribute("type", "AFSpecial_KeystrokeEx"),
                new XAttribute("class", "parsing"),
                new XAttribute("length", length)
            });
            // A false flag leaves the attribute out entirely rather than writing "false"; flags
            // added here follow the length attribute.
            if (dryRun)
            {
                xElement.Add(new XAttribute("dryrun", "true"));
            }
            if (raiseEvent)
            {
                xElement.Add(new XAttribute("event", "true"));
            }
            return new XElement("script", new object[]
            {
                new XAttribute("class", "AFRange_Validate"),
                new XElement("field", new object[]
                {
                    new XAttribute("class", "parsing"),
                    new XAttribute("destination", value),
                    "array_file_source"
                }),
                xElement,
                new XElement("field", new object[]
                {
                    new XAttribute("class", "parsing"),
                    new XAttribute("state", value),
                    "concat"
                })
            });
        }

        /// <summary>
        /// Returns an Encoded element with one item child per member name of enumType, in the order
        /// Enum.GetNames returns them; Enum.GetNames throws if enumType is null or not an enum.
        /// </summary>
        private static XElement SplitPage(Type enumType, string length)
        {
            XElement xElement = new XElement("Encoded", new object[]
            {
                new XAttribute("class", "parsing"),
                new XAttribute("length", length)
            });
            string[] names = Enum.GetNames(enumType);
            for (int i = 0; i < names.Length; i++)
            {
                string text = names[i];
                // Replace changes every underscore, so a member named A_B_C becomes the item text
                // "A/B/C".
                xElement.Add(new XElement("item", text.Replace("_", "/")));
            }
            return xElement;
        }
    }
}

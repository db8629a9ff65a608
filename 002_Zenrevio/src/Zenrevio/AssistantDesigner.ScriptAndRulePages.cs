using System.Collections.Generic;
using System.Xml.Linq;

using CyvoTor;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        /// <summary>
        /// Builds the page that combines a bound markup panel with three tabs. A new component tree
        /// is created on every call.
        /// </summary>
        static IIS2Page EditEmulator()
        {
            // Collects the named tabs in display order.
            var pageDefinition = new List<IS2NamedComponent>();

            // The markup is a single root element with nested sections inside it. Every element
            // name, attribute name and visible string is looked up through
            // NetworkConverter.AttachTemplate by integer key, so changing a key changes the text
            // or markup itself, not just a label. The same key is often reused, once for the
            // element name and again for repeated attribute names, so those keys must stay
            // consistent across the tree.
            var content = new XElement[]
            {
                new XElement(NetworkConverter.AttachTemplate(118939),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120478)),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(129605)),
                    new XElement(NetworkConverter.AttachTemplate(118939),
                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120526)),
                        new XElement(NetworkConverter.AttachTemplate(120155),
                            new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120559)),
                            new XElement(NetworkConverter.AttachTemplate(118939),
                                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(129642)),
                                new XElement(NetworkConverter.AttachTemplate(120597),
                                    new XElement(NetworkConverter.AttachTemplate(120614), NetworkConverter.AttachTemplate(129667)),
                                    new XElement(NetworkConverter.AttachTemplate(118408),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(24211)),
                                        new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(24211))
                                    ),
                                    new XElement(NetworkConverter.AttachTemplate(118408),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(118460)),
                                        new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118460))
                                    ),
                                    new XElement(NetworkConverter.AttachTemplate(118408),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(118477)),
                                        new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118477))
                                    ),
                                    generatorInstance.subscribe(new XElement(NetworkConverter.AttachTemplate(119036),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(119036)),
                                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(129706)),
                                        new XText(NetworkConverter.AttachTemplate(129773))
                                    ))
                                )
                            ),
                            new XElement(NetworkConverter.AttachTemplate(118939),
                                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(129786)),
                                new XElement(NetworkConverter.AttachTemplate(120597),
                                    new XElement(NetworkConverter.AttachTemplate(120614), NetworkConverter.AttachTemplate(104240)),
                                    new XElement(NetworkConverter.AttachTemplate(118408),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(129821)),
                                        new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(129821))
                                    ),
                                    new XElement(NetworkConverter.AttachTemplate(118408),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(129856)),
                                        new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(129856))
                                    ),
                                    queryInstance.subscribe(NetworkConverter.AttachTemplate(25765), new XElement(NetworkConverter.AttachTemplate(118408),
                                        new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(129893)),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(129893))
                                    )),
                                    containerSet.subscribe(new XElement(NetworkConverter.AttachTemplate(119036),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(119036)),
                                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(129932)),
                                        NetworkConverter.AttachTemplate(106476)
                                    ))
                                )
                            ),
                            new XElement(NetworkConverter.AttachTemplate(118939),
                                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(130009)),
                                new XElement(NetworkConverter.AttachTemplate(120597),
                                    new XElement(NetworkConverter.AttachTemplate(120614), NetworkConverter.AttachTemplate(130042)),
                                    new XElement(NetworkConverter.AttachTemplate(118408),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(25145)),
                                        new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(25145))
                                    ),
                                    new XElement(NetworkConverter.AttachTemplate(118408),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(21542)),
                                        new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(21542))
                                    ),
                                    activeValues.subscribe(new XElement(NetworkConverter.AttachTemplate(119036),
                                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(119036)),
                                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120705)),
                                        NetworkConverter.AttachTemplate(124291)
                                    ))
                                )
                            )
                        )
                    )
                )
            };

            // The whole markup array is wrapped in one component. That component becomes the bound
            // panel shown alongside the tabs, not one of the tabs.
            IComponent component = new IS2Component(content);

            // The three tabs are added in a fixed order, and the tab component receives them in
            // list order. Reordering these calls reorders the tabs the user sees.
            pageDefinition.Add(OpenDirectory());
            pageDefinition.Add(AllocateImage());
            pageDefinition.Add(CheckDisk());

            // The page is built from a title taken from the string table, the bound panel, and one
            // tab component that holds every named tab in pageDefinition.
            return new BaseIS2Page
            (
                NetworkConverter.AttachTemplate(130085),
                component,
                new IComponent[] { new IS2TabComponent(pageDefinition) }
            );
        }

        /// <summary>
        /// Build page components
        /// </summary>
        static IIS2Page ClearTemplate()
        {
            // The first tab is always present, whatever the setting below says.
            var pageDefinition = new List<IS2NamedComponent>
            {
                SearchPlugin()
            };

            // The second tab is added only when DiskSet.instance.rd is true at the moment the page
            // is built, so this page shows one tab or two. The setting is read once per call, and
            // a later change does not alter a page that was already returned.
            if (DiskSet.instance.rd)
                pageDefinition.Add(ExitClient());

            // Null is passed where the other page passes its bound markup panel, so this page
            // consists only of its tab component.
            return new BaseIS2Page
            (
                NetworkConverter.AttachTemplate(130100),
                null,
                new IComponent[] { new IS2TabComponent(pageDefinition) }
            );
        }

        /// <summary>
        /// Builds a form holding one boxed panel whose markup is bound to live values and remote
        /// calls through the subscribe wrappers used inside it.
        /// </summary>
        static IComponent RemoveOutline()
        {
            // Several children here are handed to subscribe calls on fields such as
            // previousCancel, rootNode, cancelHandle and fontMap. Whatever each call returns is
            // what gets placed in the tree, so replacing a call with its bare argument would drop
            // the binding that ties that element to live values or remote calls. Some calls also
            // take a leading string key, and others take only the element.
            var ret = new XElement
            (
                NetworkConverter.AttachTemplate(118939),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(125782)),
                DisposeResource(variableCount, NetworkConverter.AttachTemplate(130129)),
                new XElement
                (
                    NetworkConverter.AttachTemplate(118939),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(130138)),
                    previousCancel.subscribe
                    (
                        NetworkConverter.AttachTemplate(130149),
                        new XElement
                        (
                            NetworkConverter.AttachTemplate(118939),
                            new XAttribute(NetworkConverter.AttachTemplate(121108), NetworkConverter.AttachTemplate(122988)),
                            new XElement
                            (
                                NetworkConverter.AttachTemplate(121094),
                                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(126079)),
                                new XAttribute(NetworkConverter.AttachTemplate(121101), NetworkConverter.AttachTemplate(122112)),
                                new XAttribute(NetworkConverter.AttachTemplate(121108), NetworkConverter.AttachTemplate(126092))
                            ),
                            new XElement
                            (
                                NetworkConverter.AttachTemplate(121094),
                                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(126169)),
                                new XAttribute(NetworkConverter.AttachTemplate(121101), NetworkConverter.AttachTemplate(130156))
                            )
                        )
                    )
                ),
                new XElement
                (
                    NetworkConverter.AttachTemplate(118939),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(127648)),
                    rootNode.subscribe
                    (
                        NetworkConverter.AttachTemplate(25765),
                        new XElement
                        (
                            NetworkConverter.AttachTemplate(118408),
                            new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)),
                            new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(130195))
                        )
                    ),
                    cancelHandle.subscribe
                    (
                        NetworkConverter.AttachTemplate(25765),
                        new XElement
                        (
                            NetworkConverter.AttachTemplate(118939),
                            new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(130204))
                        )
                    ),
                    fontMap.subscribe
                    (
                        NetworkConverter.AttachTemplate(25765),
                        new XElement
                        (
                            NetworkConverter.AttachTemplate(118408),
                            new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)),
                            new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(130223))
                        )
                    )
                )
            );

            // The column list holds exactly one entry, the box that wraps the markup built above.
            var columns = new List<IComponent>();
            columns.Add
            (
                new IS2Box
                (
                    new IComponent[]
                    {
                        new IS2Component(new XElement[] { ret })
                    }
                )
            );

            // The numeric arguments are passed to IS2ColumnList exactly as given, and the single
            // column built above is its only content.
            return new IS2Form
            (
                new IS2ColumnList
                (
                    10,
                    1,
                    10,
                    columns
                )
            );
        }
    }
}

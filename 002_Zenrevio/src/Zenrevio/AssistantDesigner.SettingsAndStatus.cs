/*
 * Builds parts of a settings and status UI as trees of IS2 components that wrap LINQ to XML
 * elements, with every piece of text taken from NetworkConverter.AttachTemplate by numeric id.
 * SortCondition assembles a named page of boxes whose extra rows depend on the DiskSet.instance
 * rd, commercial and academic flags, and it fills the static lastPropStore with one boolean data
 * item per provider. UnregisterProcess returns a box of six report items whose values come from
 * delegates on ch.parentVersion, and ProcessAssistant places that box under a hand-built element
 * tree. All three methods are static, and the only state they change is that cache.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using CyvoTor;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        /// <summary>
        /// Collects rows into separate lists, wraps each list in a column list inside a box, and
        /// returns the boxes stacked in one named component; the later boxes depend on the licence
        /// flags and on the provider collection at the moment of the call.
        /// </summary>
        private static IS2NamedComponent SortCondition()
        {
            // list holds the general form rows, list2 holds the rd-only rows, list3 holds the
            // boxes that make up the page, and list4 gets one entry per provider from the loop
            // below.
            List<IComponent> list = new List<IComponent>();
            List<IComponent> list2 = new List<IComponent>();
            List<IComponent> list3 = new List<IComponent>();
            List<IComponent> list4 = new List<IComponent>();
            // body, body2 and body3 come ready-made from DisposeResource, each built from a static
            // field and a template text; they are added to list later, in a different order from
            // the one they are built in.
            XElement body = DisposeResource(AssistantDesigner.firstLine, NetworkConverter.AttachTemplate(122249));
            XElement body2 = DisposeResource(AssistantDesigner.queryHandle, NetworkConverter.AttachTemplate(86894));
            XElement body3 = DisposeResource(AssistantDesigner.dataAvailable, NetworkConverter.AttachTemplate(122282));
            // The element passed to subscribe carries two attributes and a text; it is built fresh
            // on each call.
            XElement body4 = AssistantDesigner.activeVariable.subscribe(new XElement(NetworkConverter.AttachTemplate(119036), new object[]
			{
				new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
				new XAttribute(NetworkConverter.AttachTemplate(119362), NetworkConverter.AttachTemplate(122305)),
				NetworkConverter.AttachTemplate(122354)
			}));
            // The row is wrapped in two steps: first in a plain container, then in an outer
            // container whose attributed label element sits before it. body5 to body8 repeat the
            // same three steps with different fields and label texts.
            body4 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
			{
				body4
			});
            body4 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
			{
				new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121161)),
				new XElement(NetworkConverter.AttachTemplate(120614), new object[]
				{
					new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121188)),
					NetworkConverter.AttachTemplate(67334)
				}),
				body4
			});
            // The order of these Add calls sets the order of list: body4, body2, body, body3. That
            // order does not follow the build order.
            list.Add(new IS2Component(new XElement[]
			{
				body4
			}));
            list.Add(new IS2Component(new XElement[]
			{
				body2
			}));
            list.Add(new IS2Component(new XElement[]
			{
				body
			}));
            list.Add(new IS2Component(new XElement[]
			{
				body3
			}));
            // The four extra rows are added only when at least one of the three DiskSet flags is
            // set; otherwise list keeps just the four rows above.
            if (DiskSet.instance.rd || DiskSet.instance.commercial || DiskSet.instance.academic)
            {
                XElement body5 = AssistantDesigner.filterHandle.subscribe(new XElement(NetworkConverter.AttachTemplate(119036), new object[]
				{
					new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
					new XAttribute(NetworkConverter.AttachTemplate(119362), NetworkConverter.AttachTemplate(122373)),
					NetworkConverter.AttachTemplate(122454)
				}));
                body5 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
				{
					body5
				});
                body5 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
				{
					new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121161)),
					new XElement(NetworkConverter.AttachTemplate(120614), new object[]
					{
						new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121188)),
						NetworkConverter.AttachTemplate(122465)
					}),
					body5
				});
                list.Add(new IS2Component(new XElement[]
				{
					body5
				}));
                XElement body6 = AssistantDesigner.categoryMap.subscribe(new XElement(NetworkConverter.AttachTemplate(119036), new object[]
				{
					new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
					new XAttribute(NetworkConverter.AttachTemplate(119362), NetworkConverter.AttachTemplate(122504)),
					NetworkConverter.AttachTemplate(122454)
				}));
                body6 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
				{
					body6
				});
                body6 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
				{
					new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121161)),
					new XElement(NetworkConverter.AttachTemplate(120614), new object[]
					{
						new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121188)),
						NetworkConverter.AttachTemplate(122581)
					}),
					body6
				});
                list.Add(new IS2Component(new XElement[]
				{
					body6
				}));
                // body7 and body8 start from elements with one attribute instead of two, and they
                // share the same text id. Only their subscribed field and their label differ.
                XElement body7 = AssistantDesigner.parentFilter.subscribe(new XElement(NetworkConverter.AttachTemplate(119036), new object[]
				{
					new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
					NetworkConverter.AttachTemplate(122616)
				}));
                body7 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
				{
					body7
				});
                body7 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
				{
					new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121161)),
					new XElement(NetworkConverter.AttachTemplate(120614), new object[]
					{
						new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121188)),
						NetworkConverter.AttachTemplate(20599)
					}),
					body7
				});
                list.Add(new IS2Component(new XElement[]
				{
					body7
				}));
                XElement body8 = AssistantDesigner.firstWindow.subscribe(new XElement(NetworkConverter.AttachTemplate(119036), new object[]
				{
					new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
					NetworkConverter.AttachTemplate(122616)
				}));
                body8 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
				{
					body8
				});
                body8 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
				{
					new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121161)),
					new XElement(NetworkConverter.AttachTemplate(120614), new object[]
					{
						new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121188)),
						NetworkConverter.AttachTemplate(122637)
					}),
					body8
				});
                list.Add(new IS2Component(new XElement[]
				{
					body8
				}));
                // Only the rd flag fills list2, and it is checked inside the outer flag test, so
                // commercial or academic alone leave list2 empty.
                if (DiskSet.instance.rd)
                {
                    // body9 to body11 are not passed through subscribe; each is a fixed container
                    // around a single attributed element with a text.
                    XElement body9 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
					{
						new XElement(NetworkConverter.AttachTemplate(119036), new object[]
						{
							new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
							NetworkConverter.AttachTemplate(19717)
						})
					});
                    XElement body10 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
					{
						new XElement(NetworkConverter.AttachTemplate(119036), new object[]
						{
							new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
							NetworkConverter.AttachTemplate(49346)
						})
					});
                    XElement body11 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
					{
						new XElement(NetworkConverter.AttachTemplate(119036), new object[]
						{
							new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
							NetworkConverter.AttachTemplate(122652)
						})
					});
                    list2.Add(new IS2Component(new XElement[]
					{
						body9
					}));
                    list2.Add(new IS2Component(new XElement[]
					{
						body10
					}));
                    list2.Add(new IS2Component(new XElement[]
					{
						body11
					}));
                }
            }
            // list5 gets four rows, one for each of outputHandle[0] to outputHandle[3], so
            // outputHandle must have at least four entries or the indexing throws.
            List<IComponent> list5 = new List<IComponent>();
            // Each row pairs the same template id with a ChangePage element. Only the fourth row
            // passes false to ChangePage; the first three pass true.
            list5.Add(new IS2Component(new XElement[]
			{
				outputHandle[0].subscribe(NetworkConverter.AttachTemplate(122679), AssistantDesigner.ChangePage(NetworkConverter.AttachTemplate(122690), true))
			}));
            list5.Add(new IS2Component(new XElement[]
			{
				outputHandle[1].subscribe(NetworkConverter.AttachTemplate(122679), AssistantDesigner.ChangePage(NetworkConverter.AttachTemplate(122729), true))
			}));
            list5.Add(new IS2Component(new XElement[]
			{
				outputHandle[2].subscribe(NetworkConverter.AttachTemplate(122679), AssistantDesigner.ChangePage(NetworkConverter.AttachTemplate(122766), true))
			}));
            list5.Add(new IS2Component(new XElement[]
			{
				outputHandle[3].subscribe(NetworkConverter.AttachTemplate(122679), AssistantDesigner.ChangePage(NetworkConverter.AttachTemplate(122805), false))
			}));
            // The using block disposes the enumerator even if the loop body throws. allDoors is
            // read afresh on every call, so providers added later get a row the next time the page
            // is built.
            using (IEnumerator<ActivityProvider> enumerator = PathTree.EditClient.misc.allDoors.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    ActivityProvider provider = enumerator.Current;
                    IS2DataItem<bool> item;
                    // lastPropStore caches one data item per provider, so rebuilding the page
                    // reuses the item already made for a provider instead of creating another one.
                    if (AssistantDesigner.lastPropStore.ContainsKey(provider))
                    {
                        item = AssistantDesigner.lastPropStore[provider];
                    }
                    else
                    {
                        // A new RegistryToken is bound to the provider through parentVersion, and
                        // the item's read and write delegates point at that token's methods. Reads
                        // and writes for this row therefore go through the token of this provider,
                        // and 1000 is passed as the third constructor argument.
                        RegistryToken registryObj = new RegistryToken();
                        registryObj.parentVersion = provider;
                        // The chained assignment stores the new item in the cache and also gives
                        // it to item in one step.
                        item = (AssistantDesigner.lastPropStore[provider] = new IS2DataItem<bool>(new IS2DataItem<bool>.readDelegate(registryObj.AttachTemplate), new IS2DataItem<bool>.writeDelegate(registryObj.FormatContext), 1000));
                    }
                    // Each row is labelled with provider.name. If allDoors yields the same
                    // provider twice, both rows come from the same cached item.
                    list4.Add(AssistantDesigner.ConnectRegistry(item, provider.name));
                }
            }
            // The first box has no title and wraps list in a form. If no flag is set, list still
            // holds its four base rows.
            list3.Add(new IS2Box(new IComponent[]
			{
				new IS2Form(new IS2ColumnList(9, 2, 4, list))
			}));
            // This repeats the flag test from above, so the titled box appears exactly when the
            // extra rows were built. With commercial or academic but no rd, the box is still
            // added, but list2 is empty.
            if (DiskSet.instance.rd || DiskSet.instance.commercial || DiskSet.instance.academic)
            {
                list3.Add(new IS2Box(NetworkConverter.AttachTemplate(122850), new IComponent[]
				{
					new IS2Form(new IS2ColumnList(3, 3, 1, list2))
				}));
            }
            // list5 is passed as the box's components directly, without a column list or form
            // around it.
            list3.Add(new IS2Box(NetworkConverter.AttachTemplate(122873), list5));
            // The provider rows sit in a titled box as a column list, with no form around them.
            list3.Add(new IS2Box(NetworkConverter.AttachTemplate(122890), new IComponent[]
			{
				new IS2ColumnList(9, 3, 4, list4)
			}));
            // The returned component holds the boxes in list3 in the order they were added above.
            return new IS2NamedComponent(NetworkConverter.AttachTemplate(122901), new IS2ColumnList(10, 1, 10, list3));
        }

        /// <summary>
        /// The report items are built in a fixed order of six. Each delegate is created from a
        /// method group on ch.parentVersion, which binds the instance current at this call.
        /// ch.parentVersion must therefore be non-null here, and later replacing it does not change
        /// what these items read.
        /// </summary>
        private static IComponent UnregisterProcess()
        {
            List<IComponent> list = new List<IComponent>();
            list.Add(new IS2ReportItem(NetworkConverter.AttachTemplate(122916), true, new IS2ReportItem.getItemDelegate(ch.parentVersion.UnregisterAddin)));
            list.Add(new IS2ReportItem(NetworkConverter.AttachTemplate(122927), true, new IS2ReportItem.getItemDelegate(ch.parentVersion.DetachProject)));
            list.Add(new IS2ReportItem(NetworkConverter.AttachTemplate(122934), true, new IS2ReportItem.getItemDelegate(ch.parentVersion.RegisterOptions)));
            list.Add(new IS2ReportItem(NetworkConverter.AttachTemplate(101150), true, new IS2ReportItem.getItemDelegate(ch.parentVersion.DisposeMenuItem)));
            list.Add(new IS2ReportItem(NetworkConverter.AttachTemplate(122941), true, new IS2ReportItem.getItemDelegate(ch.parentVersion.GenerateTextFile)));
            list.Add(new IS2ReportItem(NetworkConverter.AttachTemplate(122237), true, new IS2ReportItem.getItemDelegate(ch.parentVersion.JoinTreeNode)));
            return new IS2Box(NetworkConverter.AttachTemplate(29661), list);
        }

        /// <summary>
        /// Builds a two-level element tree. xElement holds xElement2 followed by the nodeAvailable
        /// row, and xElement2 holds the messageHandle row followed by xElement3 to xElement6. The
        /// tree is then followed by the box from UnregisterProcess.
        /// </summary>
        private static IS2NamedComponent ProcessAssistant()
        {
            XElement xElement = new XElement(NetworkConverter.AttachTemplate(118939), new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(122952)));
            XElement xElement2 = new XElement(NetworkConverter.AttachTemplate(118939), new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119594)));
            // The first child of xElement2 has two attributes and the result of
            // messageHandle.subscribe, which is given a template id and a small element with one
            // attribute.
            xElement2.Add(new XElement(NetworkConverter.AttachTemplate(118939), new object[]
			{
				new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(122973)),
				new XAttribute(NetworkConverter.AttachTemplate(121108), NetworkConverter.AttachTemplate(122988)),
				AssistantDesigner.messageHandle.subscribe(NetworkConverter.AttachTemplate(123025), new XElement(NetworkConverter.AttachTemplate(121094), new XAttribute(NetworkConverter.AttachTemplate(121101), NetworkConverter.AttachTemplate(123054))))
			}));
            XElement xElement3 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
			{
				new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(123105)),
				new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(123114)),
				new XAttribute(NetworkConverter.AttachTemplate(121108), NetworkConverter.AttachTemplate(123127))
			});
            // xElement3 to xElement6 each carry the same second attribute pair; xElement3 also has
            // a third attribute, and they differ in their first attribute value.
            XElement xElement4 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
			{
				new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(123162)),
				new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(123114))
			});
            XElement xElement5 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
			{
				new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(123171)),
				new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(123114))
			});
            XElement xElement6 = new XElement(NetworkConverter.AttachTemplate(118939), new object[]
			{
				new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(123180)),
				new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(123114))
			});
            // Children are added after construction, so this order fixes the order inside
            // xElement2: the messageHandle row comes first, then xElement3 to xElement6.
            xElement2.Add(xElement3);
            xElement2.Add(xElement4);
            xElement2.Add(xElement5);
            xElement2.Add(xElement6);
            xElement.Add(xElement2);
            // The nodeAvailable row is added after xElement2, so it follows that whole group
            // inside xElement.
            xElement.Add(AssistantDesigner.nodeAvailable.subscribe(NetworkConverter.AttachTemplate(56916), new XElement(NetworkConverter.AttachTemplate(118408), new object[]
			{
				new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(121273)),
				new XAttribute(NetworkConverter.AttachTemplate(121108), NetworkConverter.AttachTemplate(123189)),
				new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(123216))
			})));
            // The list holds only the box from UnregisterProcess, so ch.parentVersion is read each
            // time this page is built.
            List<IComponent> list = new List<IComponent>
            {
                AssistantDesigner.UnregisterProcess()
            };
            // The named component nests the element tree ahead of the column list, so the report
            // box follows the hand-built rows.
            return new IS2NamedComponent(NetworkConverter.AttachTemplate(123225), new IS2Component(new IComponent[]
			{
				new IS2Component(new XElement[]
				{
					xElement
				}),
				new IS2ColumnList(9, 1, 10, list)
			}));
        }
    }
}

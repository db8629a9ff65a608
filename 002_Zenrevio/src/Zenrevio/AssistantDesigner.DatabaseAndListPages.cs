using CyvoTor;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        /// <summary>
        /// Builds the database-processing page: a modal dialog followed by a form that holds status
        /// fields, a settings box and the edit menu.
        /// </summary>
        private static IS2NamedComponent ProcessDatabase()
        {
            string id = NetworkConverter.AttachTemplate(128574);

            string displayName = NetworkConverter.AttachTemplate(128597);

            IComponent dataPrompt = new IS2Component(new XElement[]
            {
                new XElement(NetworkConverter.AttachTemplate(38545), NetworkConverter.AttachTemplate(128622)),
                new XElement(NetworkConverter.AttachTemplate(119607), new object[]
                {
                    new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118161)),
                    new XAttribute(NetworkConverter.AttachTemplate(121108), NetworkConverter.AttachTemplate(128645))
                })
            });

            // Only the second element is bound through nextLock; the first one is a static element
            // with fixed attributes and text.
            IComponent componentProcess = new IS2Component(new XElement[]
            {
                new XElement(NetworkConverter.AttachTemplate(128696), new object[]
                {
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(128699)),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
                    NetworkConverter.AttachTemplate(685)
                }),

                nextLock.subscribe(new XElement(NetworkConverter.AttachTemplate(128696), new object[]
                {
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(128724)),
                    new XAttribute(NetworkConverter.AttachTemplate(128472), true),
                    NetworkConverter.AttachTemplate(128785)
                }))
            });

            // The modal is built here with the prompt and process parts, and it goes ahead of the
            // form in the returned component.
            IComponent modalProcess = new IS2Modal(id, displayName, dataPrompt, componentProcess);

            string label = NetworkConverter.AttachTemplate(128798);

            XAttribute formAttribute = new XAttribute(NetworkConverter.AttachTemplate(126543), NetworkConverter.AttachTemplate(128839));

            // Only the first element is bound through categoryCollection; the three elements after
            // it carry fixed attributes only.
            IComponent currentProcess = new IS2Component(new XElement[]
            {
                categoryCollection.subscribe(new XElement(NetworkConverter.AttachTemplate(119036), new object[]
                {
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(128445)),
                    new XAttribute(NetworkConverter.AttachTemplate(128472), NetworkConverter.AttachTemplate(18028)),
                    new XAttribute(NetworkConverter.AttachTemplate(121108), NetworkConverter.AttachTemplate(121411))
                })),

                new XElement(NetworkConverter.AttachTemplate(118408), new object[]
                {
                    new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                    new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118298)),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(128505))
                }),

                new XElement(NetworkConverter.AttachTemplate(118408), new object[]
                {
                    new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                    new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118309)),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(128526))
                }),

                new XElement(NetworkConverter.AttachTemplate(118408), new object[]
                {
                    new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                    new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118226)),
                    new XAttribute(NetworkConverter.AttachTemplate(25765), NetworkConverter.AttachTemplate(118287))
                })
                });

            string title = NetworkConverter.AttachTemplate(128850);

            string legend = NetworkConverter.AttachTemplate(119594);

            IComponent dataBox = new IS2Row(new IS2Component(new XElement[]
            {
                new XElement(NetworkConverter.AttachTemplate(119139), new object[]
                {
                    new XAttribute(NetworkConverter.AttachTemplate(18233), NetworkConverter.AttachTemplate(20411)),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(126320)),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(128867))
                })
            }));

            // The first entry is a plain element with its own attributes, and the four after it go
            // through SplitPane, each with a single extra attribute.
            IComponent dataList = new IS2Row(new IComponent[]
            {
                new IS2Component(new XElement[]
                {
                    new XElement(NetworkConverter.AttachTemplate(118408), new object[]
                    {
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(128894)),
                        new XAttribute(NetworkConverter.AttachTemplate(119994), NetworkConverter.AttachTemplate(128919)),
                        new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)),
                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120046))
                    })
                }),

                new IS2Component(new XElement[]
                {
                    SplitPane(NetworkConverter.AttachTemplate(128934), new XObject[]
                    {
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(128941))
                    })
                }),

                new IS2Component(new XElement[]
                {
                    SplitPane(NetworkConverter.AttachTemplate(128962), new XObject[]
                    {
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(128975))
                    })
                }),

                new IS2Component(new XElement[]
                {
                    SplitPane(NetworkConverter.AttachTemplate(128785), new XObject[]
                    {
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(129002))
                    })
                }),

                new IS2Component(new XElement[]
                {
                    SplitPane(NetworkConverter.AttachTemplate(129023), new XObject[]
                    {
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(129042))
                    })
                })
            });

            // dataBox and dataList are placed, in that order, inside one box that uses title and
            // legend.
            IComponent databaseBox = new IS2Row(new IS2Box(title, legend, new IComponent[] { dataBox, dataList }));

            // currentProcess, databaseBox and EditMenuItem() are listed in this order, and the
            // form shows its children in that sequence.
            IComponent menuItem = new IS2Form(label, formAttribute, new IS2Component(new IComponent[]
            {
                currentProcess,
                databaseBox,
                EditMenuItem()
            }));

            string name = NetworkConverter.AttachTemplate(129059);

            // The page component holds exactly two children, the modal and then the form.
            return new IS2NamedComponent(name, new IS2Component(new IComponent[] { modalProcess, menuItem }));
        }

        /// <summary>
        /// Builds the page that lists five values, each shown with its own action control, inside
        /// one titled box in a column list.
        /// </summary>
        private static IS2NamedComponent DisconnectMenu()
        {
            // The two containers fill in step, one child per pass of the loop below, so child n of
            // nextElem and child n of currentElem belong to the same value. Changing one loop body
            // without the other breaks that pairing.
            XElement nextElem = new XElement(NetworkConverter.AttachTemplate(118939));
            XElement currentElem = new XElement(NetworkConverter.AttachTemplate(118939));
            List<IComponent> menuRows = new List<IComponent>();
            List<IComponent> categories = new List<IComponent>();

            // Runs i from 1 to 5 and indexes with i - 1, so nextValues and currentId must each
            // hold at least five entries or this throws IndexOutOfRangeException. The 1-based i is
            // also appended to the label text, giving labels numbered 1 to 5 rather than 0 to 4.
            for (int i = 1; i <= 5; i++)
            {
                // Each label is bound through its own nextValues entry with an extra template
                // argument, while the matching currentId entry below is bound without one.
                nextElem.Add(nextValues[i - 1].subscribe(NetworkConverter.AttachTemplate(121678), new XElement(NetworkConverter.AttachTemplate(119036), 
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121695)), 
                    new XText(NetworkConverter.AttachTemplate(121839) + i))));
                
                currentElem.Add(currentId[i - 1].subscribe(new XElement(NetworkConverter.AttachTemplate(119036), 
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121695)),
                    new XText(NetworkConverter.AttachTemplate(119328)))));
            }

            // Both filled containers are wrapped again in the same element type and kept in one
            // component, so the two columns stay side by side in a single row of the box.
            menuRows.Add(new IS2Component(new XElement[]
            {
                new XElement(NetworkConverter.AttachTemplate(118939), nextElem),
                new XElement(NetworkConverter.AttachTemplate(118939), currentElem)
            }));

            categories.Add(new IS2Box(NetworkConverter.AttachTemplate(129086), menuRows));

            return new IS2NamedComponent(NetworkConverter.AttachTemplate(129113), new IS2ColumnList(10, 1, 10, categories));
        }
    }
}
